/*
 * Reads stock-in bills, their details and export rows from views. Also writes a bill header
 * together with its detail lines as one unit. AddBill, UpdateBill and DeleteBill each open their
 * own connection and transaction and reassign stockInDetailDal to a detail accessor bound to
 * _dbName. Each then changes the header first and the details after it, rolling back on the first
 * false result or exception. Details are linked to their header through a billid column, which
 * updates and deletes match against the header Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BraveRel.Model;
using BraveRel.Comm;
using System.Data;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
    public class SupplierStockInDal : SupplierStockIn
    {
        /// <summary>
        /// Database name from the constructor, passed to each SupplierStockInDetail that the bill
        /// methods create.
        /// </summary>
        private string _dbName = "";
        public SupplierStockInDal() { }

        public SupplierStockInDal(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
        }

        /// <summary>
        /// Reassigned at the start of each bill method, so it points at the detail accessor for the
        /// current call.
        /// </summary>
        SupplierStockInDetail stockInDetailDal;
        
        /// <summary>
        /// 获取明细表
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

                // Each paged reader passes the view name, "*", filter, sort and page values to the
                // inherited GetListByPager. On failure it returns null with Counts set to 0.
                return GetListByPager("View_SupplierStockIn", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        public DataTable GetDetailList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {

                return GetListByPager("View_SupplierStockInDetail", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        public DataTable GetDetailListAdd(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {

                return GetListByPager("View_SupplierStockInAdd", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);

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


                // Builds "select [top n] columns FROM View_SupplierStockInExport [where ...]
                // [order by ...]", with the column list, filter and sort each passed through
                // SQLHelper.whereSQLFilterKeyWord. Example: top 100, fileNames "A,B", strWhere
                // "A>0" and an empty orderBy give roughly "select  top 100 A,B FROM
                // View_SupplierStockInExport  where A>0", if the filter leaves those strings
                // unchanged.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of 0 or less adds no TOP clause, so every matching row is returned.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + SQLHelper.whereSQLFilterKeyWord(fileNames) + " FROM  View_SupplierStockInExport ");

                // A null strWhere or orderBy makes Trim throw. The catch logs it and returns null.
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
        
        public bool AddBill(Model.SupplierStockIn item, List<Model.SupplierStockInDetail> mList,int source)
        {
            bool result = false;
            // A missing header, a missing list or an empty list returns false without opening a
            // connection.
            if (item == null || mList == null || mList.Count <= 0)
                return false;

            stockInDetailDal = new SupplierStockInDetail(_dbName);
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The header insert runs first. If it reports false, nothing else is
                        // written and the transaction is rolled back.
                        if (!this.Add(item, trans))
                        {
                            trans.Rollback();
                            return result;
                        }

                        // Details are added in list order. The first false rolls back the header
                        // and any earlier details too.
                        for (int i = 0; i < mList.Count; i++)
                        {
                            result = stockInDetailDal.Add(mList[i], trans);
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
                        trans.Rollback();
                        ExceptionHandler.HandleException(ex);
                        result = false;
                    }
                }
            }
            return result;
        }

        public bool UpdateBill(Model.SupplierStockIn item, List<Model.SupplierStockInDetail> mList)
        {
            bool result = false;
            if (item == null || mList == null || mList.Count <= 0)
                return false;

            stockInDetailDal = new SupplierStockInDetail(_dbName);
    
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        if (!this.Update(item, trans))
                        {
                            trans.Rollback();
                            return result;
                        }

                        // Updating replaces the details rather than merging them. All existing
                        // details whose billid equals the header Id are deleted, then every item
                        // in mList is inserted again, all in the same transaction as the header
                        // update.
                        stockInDetailDal.DeleteByWhere(string.Format("billid='{0}'", item.Id), trans);
                        for (int i = 0; i < mList.Count; i++)
                        {
                            result = stockInDetailDal.Add(mList[i], trans);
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
                        trans.Rollback();
                        ExceptionHandler.HandleException(ex);
                        result = false;
                    }
                }
            }

            return result;
        }

        public bool DeleteBill(Guid id)
        {
            bool result = false;
            stockInDetailDal = new SupplierStockInDetail(_dbName);

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // If the header delete reports false, the method returns false and the
                        // details remain.
                        if (!this.Delete(id, trans))
                        {
                            trans.Rollback();
                            return result;
                        }

                        // The bill's details are removed after the header, in the same
                        // transaction. result stays false if an exception triggers the rollback.
                        stockInDetailDal.DeleteByWhere(string.Format("[billid]='{0}'", id), trans);

                        trans.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        ExceptionHandler.HandleException(ex);
                    }
                }
            }

            return result;
        }
    }
}
