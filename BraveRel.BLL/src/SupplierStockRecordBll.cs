/*
 * Business layer for supplier stock records. It pages records from a view into models and inserts
 * single records, with its constructors binding the base class and the data layer to the same
 * database name.
 */
namespace BraveRel.BLL
{	
	using System.Data;
    using System.Linq;
    using System.Collections.Generic;
	using Model;
	using Comm;
	using DAL;

	public class SupplierStockRecordBll : SupplierStockRecord
    {
        private string _dbName;
        private SupplierStockRecordDal _dal;

        public SupplierStockRecordBll()
        {
            _dbName = "";
            _dal = new SupplierStockRecordDal();
        }

        public SupplierStockRecordBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            _dal = new SupplierStockRecordDal(_dbName);
        }

        /// <summary>
        /// 获取库存记录列表
        /// </summary>
        public List<Model.SupplierStockRecord> GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            List<Model.SupplierStockRecord> list = new List<Model.SupplierStockRecord>();
            DataTable dtCol = _dal.GetListByView(strWhere, orderBy, pageSize, pageIndex, out Counts);
            // A null or empty table leaves the empty list, so the caller never gets null.
            if (dtCol != null && dtCol.Rows.Count > 0)
            {
                list = DataTableHelper.DataTableToList<Model.SupplierStockRecord>(dtCol).ToList();
            }
            return list;
        }
        public bool InsertStockRecord(Model.SupplierStockRecord model)
        {
            // This overload passes null for the data layer's second parameter.
            return _dal.InsertStockRecord(model, null);
        }
        public bool InsertStockRecord(Model.SupplierStockRecord model, string strSymbol)
        {
            // This overload forwards strSymbol and passes null as the third argument.
            return _dal.InsertStockRecord(model, strSymbol, null);

        }
    }
}
