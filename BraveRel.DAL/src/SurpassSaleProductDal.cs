/*
 * Reads paged rows from one of two database views, View_SurpassSaleProduct or
 * View_SurpassSaleProduct_MultiLevel. The two public wrappers fix the view name and delegate to a
 * shared overload. That overload builds a SELECT * with an optional caller-supplied WHERE clause
 * and hands it to the inherited ListByPager, which applies paging and ordering and reports the
 * total count. Failures are passed to ExceptionHandler and come back as a null table with count 0.
 */
using System;
using System.Linq;
using System.Text;
using BraveRel.Model;
using System.Data;
using BraveRel.Comm;     

namespace BraveRel.DAL
{
    public class SurpassSaleProductDal : SurpassSaleProduct
    {
        public SurpassSaleProductDal()
        {
        }
        /// <summary>
        /// dbName is handed to the base constructor, which supplies ListByPager and the connection
        /// used by the queries below.
        /// </summary>
        public SurpassSaleProductDal(string dbName) : base(dbName)
        {
        }

        /// <summary>
        /// 获取超过销售产品分页列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="orderByFields"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public DataTable GetViewSurpassSaleProduct(string strWhere, int pageSize, int pageIndex, string orderByFields, out int count)
        {
            // Only the view differs between the two wrappers; filter, paging and order come from
            // the caller.
            return GetViewSurpassSaleProduct("View_SurpassSaleProduct", strWhere, pageSize, pageIndex, orderByFields, out count);
        }
        /// <summary>
        /// 获取超过销售产品分页列表MultiLevel
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="orderByFields"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public DataTable GetViewSurpassSaleProduct_MultiLevel(string strWhere, int pageSize, int pageIndex, string orderByFields, out int count)
        {
            return GetViewSurpassSaleProduct("View_SurpassSaleProduct_MultiLevel", strWhere, pageSize, pageIndex, orderByFields, out count);
        }
        /// <summary>
        /// 获取商品列表
        /// </summary>
        /// <param name="viewname">视图名称</param>
        /// <param name="strWhere">条件Sql语句</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="orderByFields">排序字段</param>
        /// <param name="count">总数</param>
        /// <returns></returns>
        public DataTable GetViewSurpassSaleProduct(string viewname, string strWhere, int pageSize, int pageIndex, string orderByFields, out int count)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("SELECT *");
                strSql.Append(" FROM  " + viewname);
                // A null or empty filter leaves the query unfiltered, so every row of the view is
                // paged.
                if (!string.IsNullOrEmpty(strWhere))
                {
                    // strWhere is appended verbatim, so it must already be a complete SQL
                    // condition with its own quoting.
                    strSql.Append(" WHERE " + strWhere);
                }

                // The built statement is the inner query; "*" selects all of its columns, and
                // orderByFields controls the order the pager uses.
                return ListByPager(strSql.ToString(), pageSize, pageIndex, "*", orderByFields, out count);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned on every path; null tells callers the query
                // failed, as opposed to an empty table.
                count = 0;
                return null;
            }
        }
    }
}
