/*
 * Reads floor detail images for the mobile view: it builds a FloorDal on the stored database name
 * and returns its DataTable unchanged.
 */
using System;
using System.Data;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
    public class FloorAgencyBll
    {
        private string _dbName;
        FloorDal floorDal;
        /// <summary>
        /// 构造函数
        /// </summary>
        public FloorAgencyBll()
        {
            _dbName = "";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public FloorAgencyBll(string dbName)
        {
            _dbName = dbName;
        }

        /// <summary>
        /// 手机端查看楼层活动详情显示页面
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="applyTo"></param>
        /// <param name="floorClass"></param>
        /// <returns></returns>
        public DataTable GetFloorDetailImgList(Guid affidataId, int applyTo, int floorClass)
        {
            // The DAL is rebuilt on every call, so the field only ever holds the most recent one.
            floorDal = new FloorDal(_dbName);
            return floorDal.GetFloorDetailImgList(affidataId,applyTo,floorClass);
        }
    }
}
