/*
 * Business logic for manufacturer stock-in bills. It returns paged header lists from a view, paged
 * detail lists for viewing and for adding, and export rows with readable names. It also adds,
 * updates and deletes a bill together with its details. Every read and write goes through
 * SupplierStockInDal, built with the connection identifier in _dbName. The header list and the
 * export turn a null or empty table into an empty list, and the export fills display fields on
 * each row after mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Comm;
using System.Data;
using BraveRel.Model;
using System.Data.SqlClient;
using System.Collections;
using BraveRel.DAL;
using System.Transactions;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// 厂家入库单主表业务逻辑SupplierStockInBll 的摘要说明。
    /// </summary>
    public class SupplierStockInBll : SupplierStockIn
    {
        string _dbName;
        SupplierStockInDal _dal;

        public SupplierStockInBll()
        {
            _dbName = "";
            _dal = new SupplierStockInDal();
        }

        /// <param name="dbName">数据库连接标识</param>
        public SupplierStockInBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            _dal = new SupplierStockInDal(_dbName);
        }
        
        /// <summary>
        /// 通过视图获得入库单主表
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        public List<Model.SupplierStockIn> GetListByView(string strWhere, string orderBy,
            int pageSize, int pageIndex, out int Counts)
        {
            // Starts empty so a null or row-less table gives an empty list rather than null.
            List<Model.SupplierStockIn> items = new List<Model.SupplierStockIn>();
            DataTable dt = _dal.GetListByView(strWhere, orderBy, pageSize, pageIndex, out Counts);

            if (dt != null && dt.Rows.Count > 0)
            {
                items = dt.DataTableToList<Model.SupplierStockIn>().ToList();
            }

            return items;
        }

        /// <summary>
        /// 厂家入库单详细表
        /// </summary>
        /// <returns></returns>
        public DataTable GetDetailList(string strWhere, string orderBy,
            int pageSize, int pageIndex, out int Counts)
        {
            // The table is returned exactly as the DAL gives it, with no mapping or null check.
            DataTable dt = _dal.GetDetailList(strWhere, orderBy, pageSize, pageIndex, out Counts);

            return dt;
        }

        /// <summary>
        /// 厂家入库单详细表-新增
        /// </summary>
        /// <returns></returns>
        public DataTable GetDetailListAdd(string strWhere, string orderBy,
            int pageSize, int pageIndex, out int Counts)
        {
            // Same shape as GetDetailList but backed by the DAL's GetDetailListAdd query.
            DataTable dt = _dal.GetDetailListAdd(strWhere, orderBy, pageSize, pageIndex, out Counts);

            return dt;
        }

        /// <summary>
        /// 获得导出数据
        /// </summary>
        /// <returns></returns>
        public IList<Model.SupplierStockIn> GetExportDataList(int top, string fileNames, string strWhere, string orderBy)
        {
            IList<Model.SupplierStockIn> list = new List<Model.SupplierStockIn>();
            // top, fileNames, strWhere and orderBy pass straight to the DAL.
            DataTable dt = _dal.GetExportDataList(top, fileNames, strWhere, orderBy);
            if (dt != null && dt.Rows.Count > 0)
            {
                list = dt.DataTableToList<Model.SupplierStockIn>();
                foreach (var item in list)
                {
                    // The raw name is saved first because the next line overwrites ProductName;
                    // e.g. name Chair with spec Red ends as ProductOnlyName Chair and ProductName
                    // Chair【Red】.
                    item.ProductOnlyName = item.ProductName;
                    item.ProductName = item.ProductOnlyName + "【" + item.ProductSpec + "】";
                    // The numeric status and type ids are cast to StockInOrderType and StockInType
                    // and shown as their enum descriptions.
                    item.BillStatusName = EnumData.GetEnumDescription((StockInOrderType)item.BillStatusId);
                    item.BillTypeName = EnumData.GetEnumDescription((StockInType)item.BillTypeId);
                }
            }

            return list;
        }

        #region 单据

        /// <summary>
        /// 添加单据及相关明细
        /// </summary>
        /// <param name="item"></param>
        /// <param name="mList"></param>
        /// <param name="source">来源</param>
        /// <returns></returns>
        public bool AddBill(Model.SupplierStockIn item, List<Model.SupplierStockInDetail> mList, int source)
        {
            // source is passed on to the DAL together with the bill and its detail list.
            return _dal.AddBill(item, mList, source);
        }

        /// <summary>
        /// 更新入库单及明细
        /// </summary>
        /// <param name="item"></param>
        /// <param name="mList"></param>
        /// <returns></returns>
        public bool UpdateBill(Model.SupplierStockIn item, List<Model.SupplierStockInDetail> mList)
        {            
            // The header and its detail list are handed over in one call, so the DAL receives both
            // at once.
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
