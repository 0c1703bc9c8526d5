/*
 * Reads stock-out bills, their details and export rows, and writes a bill header with its details
 * in one transaction. When autoAudit is set, AddBill also does two more things in that same
 * transaction. For an order-linked bill it lowers the StockSetting quantity for each detail, and
 * for any bill it marks the header with BillStatusId 2. UpdateBill replaces the detail set, and
 * DeleteBill removes the header and then the details. Each bill method first rebuilds
 * stockOutDetailDal for _dbName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using BraveRel.Model;
using BraveRel.Comm;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
    public class SupplierStockOutDal : SupplierStockOut
    {
        /// <summary>
        /// Passed to the detail accessor and, in AddBill, to StockSettingDal, so both work against
        /// the same database as this class.
        /// </summary>
        private string _dbName = "";
        public SupplierStockOutDal() { }

        public SupplierStockOutDal(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
        }

        /// <summary>
        /// Replaced by each bill method before use.
        /// </summary>
        SupplierStockOutDetail stockOutDetailDal;
       
        /// <summary>
        /// 获取出库单列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Of the two paged readers, only this one passes strWhere through
                // SQLHelper.whereSQLFilterKeyWord before paging.
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                return GetListByPager("View_SupplierStockOut", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取出库单详情列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetDetailList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Detail rows are paged from View_SupplierStockOutDetail. On failure the method
                // logs, sets Counts to 0 and returns null.
                return GetListByPager("View_SupplierStockOutDetail", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        public DataTable GetExportDataList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {


                // Uses the same layout as the stock-in export but reads
                // View_SupplierStockOutExport: an optional TOP n when top > 0, then the filtered
                // column list, where and order by clauses. A null strWhere or orderBy makes Trim
                // throw, which is logged and returns null.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + SQLHelper.whereSQLFilterKeyWord(fileNames) + " FROM  View_SupplierStockOutExport ");

                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + SQLHelper.whereSQLFilterKeyWord(strWhere));
                }
                if (orderBy.Trim() != "")
                {
                    strSql.Append(" order by " + SQLHelper.whereSQLFilterKeyWord(orderBy));
                }

                return Query(strSql.ToString()).Tables[0];

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        
        public bool AddBill(Model.SupplierStockOut item, List<Model.SupplierStockOutDetail> mList,bool autoAudit)
        {
            bool result = false;
            stockOutDetailDal = new SupplierStockOutDetail(_dbName);
            // StockSettingDal is used only for the autoAudit stock deduction below, and it takes
            // the same transaction as the inserts.
            StockSettingDal stockDal = new StockSettingDal(_dbName);

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The header insert runs first. A false result rolls back and is returned
                        // as is.
                        result = this.Add(item, trans);
                        if (!result)
                        {
                            trans.Rollback();
                            return result;
                        }

                        for (int i = 0; i < mList.Count; i++)
                        {
                            result = stockOutDetailDal.Add(mList[i], trans);
                            if (!result)
                            {
                                trans.Rollback();
                                return result;
                            }

                            // The deduction runs only when autoAudit is set and the bill's OrderId
                            // is above 0. It runs once per detail as StockQty -= Qty on the
                            // StockSetting row matching the bill's CustomerId and the detail's
                            // ProductId. Example: a detail with Qty 3 against a StockQty of 10
                            // leaves the row at 7.
                            if (autoAudit && item.OrderId>0)
                            {
                                /*下量时扣库存*/
                                stockDal.Update(string.Format("StockQty-={0}", mList[i].Qty), string.Format("CustomerId='{0}' AND ProductId={1}", item.CustomerId, mList[i].ProductId), trans);
                            }
                        }
                        
                        // With autoAudit, item.BillStatusId is changed on the caller's object
                        // before the header is saved again. The object keeps the value 2 even if
                        // this update or the commit later fails.
                        if (autoAudit)
                        {
                            item.BillStatusId = 2;
                            result = this.Update(item, trans);
                            if (!result)
                            {
                                trans.Rollback();
                                return result;
                            }
                        }

                        trans.Commit();

                        result = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        result = false;

                    }
                }
            }
            return result;
        }

        public bool UpdateBill(Model.SupplierStockOut item, List<Model.SupplierStockOutDetail> mList)
        {
            bool result = false;
            stockOutDetailDal = new SupplierStockOutDetail(_dbName);
           
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The header update runs first. If it reports false, the existing details
                        // are not touched.
                        result = this.Update(item, trans);
                        if (!result)
                        {
                            trans.Rollback();
                            return result;
                        }

                        // Details are replaced rather than merged. Every row whose billid equals
                        // item.Id is deleted, then mList is inserted again in the same
                        // transaction.
                        stockOutDetailDal.DeleteByWhere(string.Format("billid='{0}'", item.Id), trans);
                        for (int i = 0; i < mList.Count; i++)
                        {
                            result = stockOutDetailDal.Add(mList[i], trans);
                            if (!result)
                            {
                                trans.Rollback();
                                return result;
                            }
                        }

                        trans.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        result = false;

                    }
                }
            }
            return result;
        }

        public bool DeleteBill(Guid id)
        {
            bool result = false;
            stockOutDetailDal = new SupplierStockOutDetail(_dbName);
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                         // The header delete and detail delete share one transaction. The method
                         // returns true whenever both run without throwing, and false only after
                         // an exception has been logged and rolled back.
                         this.Delete(id, trans);

                        stockOutDetailDal.DeleteByWhere(string.Format("[billid]='{0}'", id), trans);

                        trans.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();

                    }
                }
            }

            return result;
        }
    }
}
