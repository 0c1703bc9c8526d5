/*
 * Business-layer wrapper for delivery location records that forwards audit and save calls to a
 * DeliverShopInfoDal and turns its DataTable query results into lists of model objects. Each
 * constructor creates its own DAL instance, and the keyed constructor passes the same key to both
 * the base type and the DAL so they work against the same database. The two list methods differ
 * only in paging, and both return an empty list, not null, when the DAL gives back a null or empty
 * table.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 送货地扩展类
    /// </summary>
    public class DeliverShopInfoBll : DeliverShopInfo
    {
        private string _dbName;

        private DeliverShopInfoDal _dal;

        public DeliverShopInfoBll()
        {
            // The parameterless constructor stores an empty key and builds the DAL with its own
            // default settings.
            this._dbName = "";
            this._dal = new DeliverShopInfoDal();
        }

        public DeliverShopInfoBll(string dbkey)
            : base(dbkey)
        {
            this._dbName = dbkey;
            this._dal = new DeliverShopInfoDal(dbkey);
        }

        /// <summary>
        /// 供应商审核
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool AuditPass(BraveRel.Model.DeliverShopInfo item)
        {
            // Returns the DAL's result unchanged, with no checks on item made here.
            return this._dal.AuditPass(item);
        }

        /// <summary>
        /// 保存供应商信息
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool SaveSupData(BraveRel.Model.DeliverShopInfo item)
        {
            // No validation happens at this layer; whatever the DAL reports is the result.
            return this._dal.SaveSupData(item);
        }
        /// <summary>
        /// 列表查看
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public List<BraveRel.Model.DeliverShopInfo> GetListByView(string strWhere, string orderBy)
        {
            List<BraveRel.Model.DeliverShopInfo> result = new List<BraveRel.Model.DeliverShopInfo>();
            DataTable dataTable = this._dal.GetListByView(strWhere, orderBy);
            // Conversion is skipped for a null or empty table, so callers get the empty list
            // created above.
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                result = BraveRel.Comm.DataTableHelper.DataTableToList<BraveRel.Model.DeliverShopInfo>(dataTable).ToList<BraveRel.Model.DeliverShopInfo>();
            }
            return result;
        }
        /// <summary>
        /// 列表查看（分页）
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public List<BraveRel.Model.DeliverShopInfo> GetListByView(string strWhere, string orderBy, int pageSize,int pageIndex,out int Counts)
        {
            List<BraveRel.Model.DeliverShopInfo> result = new List<BraveRel.Model.DeliverShopInfo>();
            // Counts is always assigned by the DAL call as an out argument, so callers can read
            // the total even when the returned page has no rows.
            DataTable dataTable = this._dal.GetListByView(strWhere, orderBy, pageSize, pageIndex, out Counts);
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                result = BraveRel.Comm.DataTableHelper.DataTableToList<BraveRel.Model.DeliverShopInfo>(dataTable).ToList<BraveRel.Model.DeliverShopInfo>();
            }
            return result;
        }
    }
}
