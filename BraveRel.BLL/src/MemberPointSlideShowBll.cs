/*
 * A thin business-layer wrapper that passes the saving of member-point slide-show images straight
 * to MemberPointSlideShowDal, which is built with the same database name as the instance.
 */
using System;
using System.Collections.Generic;
using LitJson;

using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.DAL;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
	/// <summary>
	/// 业务逻辑类MemberPointSlideShow 的摘要说明。
	/// </summary>
	public class MemberPointSlideShowBll:MemberPointSlideShow
	{
        private string _dbName;
        MemberPointSlideShowDal _dal;
        public MemberPointSlideShowBll()
		{
            _dbName = "";
            this._dal = new MemberPointSlideShowDal();
		}

		public MemberPointSlideShowBll(string dbName):base(dbName)
		{
            _dbName = dbName;
            this._dal = new MemberPointSlideShowDal(dbName);
		}

        /// <summary>
        /// 保存积分设置-滑动图片
        /// </summary>
        public bool SaveData(Guid quarazoDataId, string userAccount, List<Model.MemberPointSlideShow> list)
        {
            // Success or failure is whatever the data layer returns; the list is not validated
            // here.
            return _dal.SaveData(quarazoDataId, userAccount, list);
        }
	}
}
