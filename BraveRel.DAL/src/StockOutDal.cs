/*
 * Saves and reads stock-out bills: the header row goes through the inherited Add, Update and
 * Delete, and its detail rows go through a StockOutDetail instance. AddBill, UpdateBill and
 * DeleteBill each open their own connection and run the header and detail writes in one
 * SqlTransaction, so when a step fails neither half is kept. A false result or an exception rolls
 * the transaction back and the method returns false. Exceptions go to ExceptionHandler and are not
 * rethrown. The read methods page View_StockOut or build a select over View_StockOutExport, and
 * return null on error.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    public class StockOutDal : StockOut
    {
        /// <summary>
        /// Detail writer used by AddBill and DeleteBill. UpdateBill creates its own StockOutDetail
        /// instance instead.
        /// </summary>
        private BraveRel.DAL.StockOutDetail stockOutDetail = new StockOutDetail();

        public StockOutDal()
        { }

        /// <summary>
        /// ConnectionString and the query helpers used below are inherited, and dbname is forwarded
        /// to that base class.
        /// </summary>
        public StockOutDal(string dbname)
            : base(dbname)
        { }

        #region  ExtensionMethod
        /// <summary>
        /// 获得分页数据列表
        /// </summary>
        public DataTable GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Pages View_StockOut with all columns through the inherited GetListByPager. On
                // error Counts is set to 0 and null is returned, so callers must check for null.
                return GetListByPager("View_StockOut", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        public bool AddBill(BraveRel.Model.StockOut item, List<BraveRel.Model.StockOutDetail> mList, bool autoAudit)
        {
            bool result = false;

            // This call owns the connection. The early returns below skip Close, but the using
            // block still disposes the connection.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlTran = conn.BeginTransaction())
                {
                    try
                    {

                        // The header is written before its detail rows. A false result stops at
                        // once and rolls back before any detail is added.
                        result = Add(item, sqlTran);
                        if (!result)
                        {
                            sqlTran.Rollback();
                            return result;
                        }

                        // An empty mList is allowed, and then only the header is written and
                        // committed. The first detail that fails rolls back the header as well.
                        for (int i = 0; i < mList.Count; i++)
                        {
                            result = stockOutDetail.Add(mList[i], sqlTran);
                            if (!result)
                            {
                                sqlTran.Rollback();
                                return result;
                            }
                        }

                        if (autoAudit)
                        {
                            // Sets the status id to 2 on the caller's object and writes the header
                            // again in the same transaction. The object keeps that value even when
                            // this update fails and the work is rolled back.
                            item.BillStatusId = 2;
                            result = Update(item, sqlTran);
                            if (!result)
                            {
                                sqlTran.Rollback();
                                return result;
                            }
                        }

                        sqlTran.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {

                        // An exception from the header, detail or audit step is reported, and then
                        // everything written so far in this transaction is undone.
                        ExceptionHandler.HandleException(ex);
                        sqlTran.Rollback();
                        result = false;
                    }
                }
                conn.Close();
            }

            return result;
        }

        public bool UpdateBill(BraveRel.Model.StockOut item, List<BraveRel.Model.StockOutDetail> mList)
        {
            bool result = false;

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlTran = conn.BeginTransaction())
                {
                    try
                    {
                        // The header is updated first. A false result rolls back before any detail
                        // row is touched.
                        result = Update(item, sqlTran);
                        if (!result)
                        {
                            sqlTran.Rollback();

                            return result;
                        }

                        // Replaces the details as a whole: every row whose billid equals item.Id
                        // is deleted, and then each entry of mList is added, so an empty mList
                        // leaves the bill with no details. The delete's outcome is not checked,
                        // and only the adds decide the result.
                        BraveRel.DAL.StockOutDetail d = new StockOutDetail();
                        d.DeleteByWhere(string.Format("billid='{0}'", item.Id), sqlTran);

                        for (int i = 0; i < mList.Count; i++)
                        {
                            result = d.Add(mList[i], sqlTran);
                            if (!result)
                            {
                                sqlTran.Rollback();

                                return result;
                            }

                        }

                        sqlTran.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        sqlTran.Rollback();
                        result = false;
                    }
                }
                conn.Close();
            }

            return result;
        }

        public bool DeleteBill(Guid id)
        {
            bool result = false;

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlTran = conn.BeginTransaction())
                {
                    try
                    {
                        // The return values of Delete and DeleteByWhere are not checked. Result
                        // becomes true whenever both calls and the commit finish without an
                        // exception, and stays false when the catch runs.
                        Delete(id, sqlTran);
                        this.stockOutDetail.DeleteByWhere(string.Format("[billid]='{0}'", id), sqlTran);

                        sqlTran.Commit();
                        result = true;

                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        sqlTran.Rollback();
                    }
                }
                conn.Close();
            }

            return result;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetExportDataList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                // top is added only when it is above 0, and where and order by only when they are
                // non-blank. For example, top 10, fileNames "BillNo", a blank strWhere and orderBy
                // "BillDate" give select  top 10 BillNo FROM  View_StockOutExport  order by
                // BillDate. A null strWhere or orderBy throws on Trim, and the catch returns null.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  View_StockOutExport ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                if (orderBy.Trim() != "")
                {
                    strSql.Append(" order by " + orderBy);
                }

                // Only the first table of the result set is returned.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        #endregion

    }
}
