/*
 * Business layer for supplier stock-out bills. Each constructor binds the base class and a
 * SupplierStockOutDal to the same database name, or uses their parameterless constructors when no
 * name is given. The listing methods turn the data layer's tables into models. The export list
 * also fills in status and type display names from enum descriptions. Adding, updating and
 * deleting a bill with its detail lines is passed straight to the data layer.
 */
namespace BraveRel.BLL
{	
	using System;
	using System.Data;
    using System.Linq;
    using System.Collections.Generic;
	using Model;
	using Comm;
	using DAL;

	public class SupplierStockOutBll : SupplierStockOut
    {
        private string _dbName;
        private SupplierStockOutDal _dal;

        public SupplierStockOutBll()
        {
            // With no name given, _dbName stays empty and the data layer uses its own
            // parameterless constructor.
            _dbName = "";
            _dal = new SupplierStockOutDal();
        }

        public SupplierStockOutBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            _dal = new SupplierStockOutDal(_dbName);
        }

        public List<Model.SupplierStockOut> GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            List<Model.SupplierStockOut> list = new List<Model.SupplierStockOut>();
            DataTable dtCol = _dal.GetListByView(strWhere, orderBy, pageSize, pageIndex, out Counts);
            // A null or empty table gives an empty list; Counts still comes from the data layer.
            if (dtCol != null && dtCol.Rows.Count > 0)
            {
                list = DataTableHelper.DataTableToList<Model.SupplierStockOut>(dtCol).ToList();
            }
            return list;
        }

        public DataTable GetDetailList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return _dal.GetDetailList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        public IList<Model.SupplierStockOut> GetExportDataList(int top, string fileNames, string strWhere, string orderBy)
        {
            IList<Model.SupplierStockOut> list = new List<Model.SupplierStockOut>();
            DataTable dt = _dal.GetExportDataList(top, fileNames, strWhere, orderBy);
            if (dt != null && dt.Rows.Count > 0)
            {
                list = DataTableHelper.DataTableToList<Model.SupplierStockOut>(dt);
                // For each row, the numeric BillStatusId and BillTypeId are cast to
                // StockInOrderType and StockInType, and the descriptions of those enum values are
                // stored as the display names.
                foreach (var item in list)
                {
                    item.BillStatusName = EnumData.GetEnumDescription((BraveRel.Model.Enum.StockInOrderType)item.BillStatusId);
                    item.BillTypeName = EnumData.GetEnumDescription((BraveRel.Model.Enum.StockInType)item.BillTypeId);
                }
            }
            return list;
        }
        /// <summary>
        /// 添加出库单
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool AddBill(Model.SupplierStockOut item, List<Model.SupplierStockOutDetail> mList, bool autoAudit)
        {
            // The header, the detail list and the autoAudit flag all go to the data layer in a
            // single call.
            return _dal.AddBill(item, mList, autoAudit);
        }
        /// <summary>
        /// 修改出库单
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool UpdateBill(Model.SupplierStockOut item, List<Model.SupplierStockOutDetail> mList)
        {
            return _dal.UpdateBill(item, mList);
        }

        /// <summary>
        /// 删除出库单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DeleteBill(Guid id)
        {
            return _dal.DeleteBill(id);
        }
    }
}
