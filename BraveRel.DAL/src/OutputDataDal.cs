/*
 * Reads product output rows by building SELECT text over two views or the OutputData table and
 * returning the first table of the result. A caller-supplied filter is appended after WHERE when
 * one is given. The view queries run through Query. GetList runs through QueryTran on the caller's
 * transaction, and Exists turns GetList's rows into a yes/no. On an exception each method passes
 * it to ExceptionHandler and returns null or false instead of throwing, so callers must check for
 * null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using BraveRel.Comm;
namespace BraveRel.DAL
{
    /// <summary>
    /// 类名：OutputDataDal
    /// </summary>
    public class OutputDataDal : OutputData
    {

        public OutputDataDal()
        { }
        public OutputDataDal(string dbName)
            : base(dbName)
        {

        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetListByView(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // DISTINCT over all columns drops rows that are identical in every column.
                strSql.Append("SELECT DISTINCT *  FROM View_Product_Output ");
                if (!string.IsNullOrEmpty(strWhere))
                {
                    // strWhere is inserted verbatim, so it must be a complete SQL condition; for
                    // example "ProductId=5" yields "... View_Product_Output  WHERE ProductId=5".
                    strSql.Append(" WHERE " + strWhere);
                }
                // Only the first table of the returned set is used.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                // A null result means the query failed, which differs from an empty table meaning
                // no rows matched.
                return null;
            }
        }
        #region  ExtensionMethod
        /// <summary>
        /// 是否已存在该记录
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public bool Exists(string where, SqlTransaction tran)
        {
            // With no transaction, the check falls back to the single-argument Exists overload.
            if (tran == null)
            {
                return Exists(where);
            }
            try
            {
                // Reading through tran lets the check see rows written earlier in the same
                // uncommitted transaction.
                IList<Model.OutputData> list = DataTableHelper.DataTableToList<Model.OutputData>(GetList(where, tran));
                return (null != list && list.Count > 0) ? true : false;
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                return false;
            }
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetList(string strWhere, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM OutputData ");
                // Trim is called on strWhere here, so a null filter throws inside the try and
                // yields null. A whitespace-only filter omits the WHERE clause.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return QueryTran(strSql.ToString(), tran).Tables[0];
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                return null;
            }
        }
        #endregion
        #region  ExtensionMethod

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetSupplierListByView(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Unlike GetListByView there is no DISTINCT, so duplicate rows are kept.
                strSql.Append("SELECT * FROM View_Supplier_Product_Output ");
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strSql.Append(" WHERE " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
                return null;
            }
        }
        #endregion
    }
}
