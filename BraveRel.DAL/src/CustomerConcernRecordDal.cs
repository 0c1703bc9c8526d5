/*
 * Reads customer concern records from the View_CustomerConcernList view, either all matching rows
 * at once or one page at a time. Both methods catch any exception, pass it to ExceptionHandler and
 * return null, and the paged one also sets the count to 0. Callers therefore check for null
 * instead of catching.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:CustomerConcernRecord
    /// 历史关心记录表
	/// </summary>
	public class CustomerConcernRecordDal:CustomerConcernRecord
	{
        /// <summary>
        /// Database key given to the keyed constructor; empty with the parameterless one.
        /// </summary>
        private string _dbName = string.Empty;
        public CustomerConcernRecordDal()
        {
            _dbName = string.Empty;
        }

        /// <summary>
		/// 构造方法，带数据库
		/// </summary>
		/// <param name="dbkey">数据库关键字</param>
        public CustomerConcernRecordDal(string dbkey) :
            base(dbkey)
        {
            _dbName = dbkey;
        }

		#region  ExtensionMethod
        /// <summary>
        /// 查询-视图 按过滤条件 排序条件 .to DataTable
        /// </summary>
        /// <param name="strWhere">条件字符串</param>
        /// <param name="strOrder">排序字符串</param>
        /// <returns></returns>
        public DataTable GetViewList(string strWhere, string strOrder)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM View_CustomerConcernList ");

                // A null or empty filter omits WHERE and returns every row of the view.
                if (!string.IsNullOrEmpty(strWhere))
                {
                    strSql.Append(" WHERE " + strWhere);
                }

                // With no ordering text, row order is left to SQL Server.
                if (!string.IsNullOrEmpty(strOrder))
                {
                    strSql.Append(" ORDER BY " + strOrder);
                }

                // Returns the first table of the DataSet produced by the inherited Query.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表 视图
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="pageSize">每页显示数量</param>
        /// <param name="pageIndex">页码索引</param>
        /// <param name="Counts">返回数量</param>
        /// <returns>数据表</returns>
        public DataTable GetViewList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging, ordering and the total count are left to the inherited GetListByPager,
                // with "*" as the column list; Counts receives the total number of matching rows,
                // not the page size.
                return GetListByPager("[View_CustomerConcernList]", "*"
                      , strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                // The filter text is logged before the exception, so the log shows which condition
                // failed.
                ExceptionHandler.HandleException(strWhere);
                ExceptionHandler.HandleException(ex);
                // The out parameter must be assigned on every path; 0 together with null marks a
                // failure.
                Counts = 0;
                return null;
            }
        }
		#endregion  ExtensionMethod
	}
}
