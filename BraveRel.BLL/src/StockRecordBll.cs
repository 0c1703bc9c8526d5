/*
 * Thin business wrapper over StockRecordDal. Its three InsertStockRecord overloads pick which DAL
 * insert runs, and two readers return records as a paged model list or as a summary table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
	/// <summary>
	/// StockRecord
	/// </summary>
    public class StockRecordBll : StockRecord
    {
        private BraveRel.DAL.StockRecordDal dal;

        public StockRecordBll() 
            :base()
        {
            dal = new BraveRel.DAL.StockRecordDal();
        }

        /// <summary>
        /// Only the DAL receives dbName here; the base class is built with its parameterless
        /// constructor.
        /// </summary>
        public StockRecordBll(string dbName)
        {
            dal = new BraveRel.DAL.StockRecordDal(dbName);
        }

        #region 扩展

        /// <summary>
        /// 记录库存（事务上传）
        /// </summary>
        /// <param name="model">库存数据</param>
        /// <returns>true表示成功，false表示失败</returns>
        public bool InsertStockRecord(BraveRel.Model.StockRecord model)
        {
            // Goes to the transactional DAL insert, with null as its second argument.
            return dal.InsertStockRecordTran(model, null);
        }

        /// <summary>
        /// 记录库存
        /// </summary>
        /// <param name="model">库存数据</param>
        /// <returns>true表示成功，false表示失败</returns>
        public bool InsertStockRecord(BraveRel.Model.StockRecord model, string strSymbol)
        {
            // strSymbol is handed to the DAL unchanged; StockOutBll passes "-" for stock-out
            // records.
            return dal.InsertStockRecord(model, strSymbol);
        }

        /// <summary>
        /// 记录库存，并且反写库存
        /// </summary>
        /// <param name="model">库存数据</param>
        /// <returns>true表示成功，false表示失败</returns>
        public bool InsertStockRecord(BraveRel.Model.StockRecord model, Guid stockId, string strSymbol)
        {
            // Works like the overload above but also passes stockId to the DAL. The summary says
            // this write-back variant also updates the stock.
            return dal.InsertStockRecord(model, stockId, strSymbol);
        }

        /// <summary>
        /// 获得戴列表
        /// </summary>
        /// <param name="fldName"></param>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public IList<BraveRel.Model.StockRecord> GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            var result = dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            // Counts is set by the DAL, and the page table is then converted to StockRecord
            // models.
            return DataTableHelper.DataTableToList<BraveRel.Model.StockRecord>(result);
        }

        /// <summary>
        /// 获取库存记录汇总
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetStockRecordSum(string strWhere)
        {
            return dal.GetStockRecordSum(strWhere);
        }

        #endregion
    }
}
