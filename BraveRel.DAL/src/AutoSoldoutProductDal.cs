/*
 * Lists, page by page, products set for automatic delisting, read from one of two database views.
 * The two public wrappers differ only in the view they name. Both forward to the overload that
 * takes the view name, which builds SELECT * FROM that view with the raw where text. It then hands
 * the query to the inherited ListByPager with the caller's sort fields.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using BraveRel.Comm;
using System.Text;

namespace BraveRel.DAL
{
    /// <summary>
    /// 产品自动下架表
    /// </summary>
    public class AutoSoldoutProductDal : AutoSoldoutProduct
    {	

        public AutoSoldoutProductDal() { }

        public AutoSoldoutProductDal(string dbName)
            : base(dbName)
        {

        }

        /// <summary>
        ///分页获取自动下架产品列表
        /// </summary>
        public System.Data.DataTable GetViewAutoSoldoutProduct(string strWhere, int pageSize, int pageIndex, string orderByFields, out int count)
        {
           return GetViewAutoSoldoutProduct("View_AutoSoldoutProduct",strWhere,pageSize,pageIndex,orderByFields,out count);
        }

        /// <summary>
        /// 多级商品自动下架商品列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="orderByFields"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public System.Data.DataTable GetViewAutoSoldoutProduct_MultiLevel(string strWhere, int pageSize, int pageIndex, string orderByFields, out int count)
        {
            return GetViewAutoSoldoutProduct("View_AutoSoldoutProduct_MultiLevel", strWhere, pageSize, pageIndex, orderByFields, out count);
        }

        /// <summary>
        ///分页获取自动下架产品列表
        /// </summary>
        public System.Data.DataTable GetViewAutoSoldoutProduct(string viewname,string strWhere, int pageSize, int pageIndex, string orderByFields, out int count)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // viewname is concatenated into the statement as given; a null or empty strWhere
                // just leaves out the WHERE clause.
                strSql.Append("SELECT *" + " " + " FROM " + " " + viewname);
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strSql.Append(" WHERE " + strWhere);
                }
                // ListByPager receives the column list "*" and orderByFields, and reports the
                // total row count through count.
                return this.ListByPager(strSql.ToString(), pageSize, pageIndex, "*", orderByFields, out count);
            }
            catch (Exception ex)
            {
                // Failures go to ExceptionHandler and yield null with count 0, so callers must
                // check for null.
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                count = 0;
                return null;
            }
        }
    }
}
