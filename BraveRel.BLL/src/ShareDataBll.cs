/*
 * Business logic for share records. BatchAdd hands the whole list to a ShareDataDal in one call
 * and returns its boolean result.
 */
using System.Collections.Generic;
using BraveRel.DAL;
namespace BraveRel.BLL
{
	/// <summary>
	/// 分享数据，业务逻辑类ShareData
	/// </summary>
	public class ShareDataBll:ShareData
    {
        private readonly ShareDataDal dal;

        public ShareDataBll()
        {
            this.dal = new ShareDataDal();
        }

        public ShareDataBll(string dbName)
            : base(dbName)
        {
            this.dal = new ShareDataDal(dbName);
        }

        public bool BatchAdd(List<Model.ShareData> list)
        {
            return this.dal.BatchAdd(list);
        }
	}
}
