/*
 * Business logic for manufacturer stock-count bills: paged header lists from a view, paged detail
 * lists, and adding, updating and deleting a bill with its details. Every call goes to
 * SupplierStockInventoryDal, built with the default or named connection identifier. The header
 * list is the only method that maps the table to models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Comm;
using System.Data;
using BraveRel.Model;
using System.Data.SqlClient;
using BraveRel.DAL;
using System.Transactions;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// 厂家盘点单主表业务逻辑SupplierStockInventoryBll 的摘要说明。
    /// </summary>
    public class SupplierStockInventoryBll : SupplierStockInventory
    {
        /// <summary>
        /// Connection identifier used to build the DAL; the parameterless constructor leaves it
        /// empty.
        /// </summary>
        string _dbName;
        SupplierStockInventoryDal _dal;

        public SupplierStockInventoryBll()
        {
            _dbName = "";
            _dal = new SupplierStockInventoryDal();
        }

        /// <param name="dbName">数据库连接标识</param>
        public SupplierStockInventoryBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            _dal = new SupplierStockInventoryDal(_dbName);
        }

        /// <summary>
        /// 通过视图获得厂家盘点单表
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        public List<Model.SupplierStockInventory> GetListByView(string strWhere, string orderBy,
            int pageSize, int pageIndex, out int Counts)
        {
            // Initialised empty so a null or row-less table returns an empty list rather than
            // null.
            List<Model.SupplierStockInventory> items = new List<Model.SupplierStockInventory>();
            DataTable dt = _dal.GetListByView(strWhere, orderBy, pageSize, pageIndex, out Counts);

            if (dt != null && dt.Rows.Count > 0)
            {
                items = dt.DataTableToList<Model.SupplierStockInventory>().ToList();
            }

            return items;
        }

        /// <summary>
        /// 厂家盘点单详细表
        /// </summary>
        /// <returns></returns>
        public DataTable GetDetailList(string strWhere, string orderBy,
            int pageSize, int pageIndex, out int Counts)
        {
            // The detail table is returned unmapped, exactly as the DAL gives it.
            DataTable dt = _dal.GetDetailList(strWhere, orderBy, pageSize, pageIndex, out Counts);

            return dt;
        }

        #region 单据
        /// <summary>
        /// 添加单据及相关明细
        /// </summary>
        /// <param name="item"></param>
        /// <param name="mList"></param>
        /// <returns></returns>
        public bool AddBill(Model.SupplierStockInventory item, List<Model.SupplierStockInventoryDetail> mList)
        {
            // The header and its detail list go to the DAL together in one call.
            return _dal.AddBill(item, mList);
        }

        /// <summary>
        /// 更新盘点单及明细
        /// </summary>
        /// <param name="item"></param>
        /// <param name="mList"></param>
        /// <returns></returns>
        public bool UpdateBill(Model.SupplierStockInventory item, List<Model.SupplierStockInventoryDetail> mList)
        {
            // Same pairing of header and details as AddBill, applied to an existing bill.
            return _dal.UpdateBill(item, mList);
        }

        /// <summary>
        /// 删除单据及查询相关明细
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DeleteBill(Guid id)
        {
            // Only the bill id is passed, and the result is the DAL's.
            return _dal.DeleteBill(id);
        }

        #endregion
    }
}
