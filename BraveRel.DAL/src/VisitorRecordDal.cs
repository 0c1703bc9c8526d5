/*
 * Statistics queries over visitor records, mostly reading reporting views. Paged methods pass a
 * view name, the column list "*", the filter, the sort and the page settings to the inherited
 * GetListByPager, which fills Counts. Unpaged methods build SQL text by appending caller filters
 * after WHERE or AND. Every method catches exceptions and logs them through ExceptionHandler, then
 * returns null for tables or 0 for counts, with Counts also reset to 0.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
using System.Text;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:VisitorRecord
    /// </summary>
    public class VisitorRecordDal : VisitorRecord
    {
        private VisitorRecord dal;
        private string _dbName;
        public VisitorRecordDal() : base()
        {
            dal = new VisitorRecord();
        }
        public VisitorRecordDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
            dal = new VisitorRecord(_dbName);
        }

        /// <summary>
        /// 获取产品统计情况
        /// </summary>
        /// <param name="wheres"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetListWithProduct(string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Reads View_VisitorProductDailyRecord one page at a time; Counts receives the
                // figure GetListByPager reports for the filter.
                return GetListByPager("View_VisitorProductDailyRecord", "*", wheres, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取产品统计情况(分产品流量)
        /// </summary>
        /// <param name="wheres"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetListFromView(string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same paging as GetListWithProduct, but over View_VisitorProductRecord.
                return GetListByPager("View_VisitorProductRecord", "*", wheres, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取产品统计情况(分产品流量)
        /// </summary>
        /// <param name="affidataId">加力方Id</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public int GetRecordProductCount(Guid affidataId, Guid customerId, string strWhere)
        {
            try
            {
                // Counts distinct (ManufacturersId, CustomerId, ProductId) groups for the
                // customer. For example, rows for products A, A and B from one manufacturer form
                // two groups, so the result is 2.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select COUNT(0) from (");
                strSql.Append(" select ManufacturersId, CustomerId, ProductId ");
                strSql.Append(" FROM  dbo.VisitorRecord ");
                strSql.Append(string.Format(" where CustomerId='{0}'", customerId));
                // A null strWhere throws on Trim and the method returns 0, and a blank one adds
                // nothing. Otherwise it is joined with AND, so it must be a bare condition with no
                // leading connector.
                if (!string.IsNullOrWhiteSpace(strWhere.Trim()))
                {
                    strSql.Append(" and " + strWhere);
                }
                strSql.Append(" GROUP BY ManufacturersId, CustomerId, ProductId ) as temp");
                // The single scalar is turned into a string and parsed by Transform.TransInt32.
                return Transform.TransInt32(GetSingle(strSql.ToString()).ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        /// <summary>
        /// 获取客户统计情况(分客户流量)
        /// </summary>
        /// <param name="wheres"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetListCustomerView(string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paged read of View_VisitorCustomerRecord.
                return GetListByPager("View_VisitorCustomerRecord", "*", wheres, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 获取客户统计情况(分客户流量)
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetListCustomerView(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM View_VisitorCustomerRecord ");
                // A blank filter returns every row of the view; a null one throws on Trim and the
                // method returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return this.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取客户流量统计行数
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public int GetListWithCustomerDailyCount(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Counts matching rows of View_VisitorCustomerDailyRecord, with the same blank and
                // null filter handling as GetListCustomerView.
                strSql.Append("select COUNT(0)");
                strSql.Append(" FROM  View_VisitorCustomerDailyRecord ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return Transform.TransInt32(GetSingle(strSql.ToString()).ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        /// <summary>
        /// 获取客户统计情况(客户流量统计)
        /// </summary>
        /// <param name="top"></param>
        /// <param name="fileNames"></param>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public DataTable GetListWithCustomerDaily(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of 0 or less omits TOP and returns all matching rows. With top 5,
                // fileNames "*", an empty filter and orderBy "x desc", the statement selects the
                // first 5 rows of the view sorted by x descending.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is inserted verbatim as the select list, so it must be "*" or a
                // comma-separated column list of the view.
                strSql.Append(" " + fileNames + " FROM  View_VisitorCustomerDailyRecord ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always appended, so orderBy must be a non-empty sort list; an empty
                // one leaves invalid SQL, which is caught and returns null.
                strSql.Append(" order by " + orderBy);
                return this.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取客户统计情况(客户流量统计)
        /// </summary>
        /// <param name="wheres"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetListWithCustomerDaily(string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paged counterpart of the method above, over View_VisitorCustomerDailyRecord.
                return GetListByPager("View_VisitorCustomerDailyRecord", "*", wheres, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
    }
}
