/*
 * Pages through the distinct dates on which one customer has visit records, newest first. It feeds
 * a grouped subquery to the base class's generic pager.
 */
using System;
using System.Web;
using System.Data;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    /// <summary>
    /// ProductVisitRecord数据访问类
    /// 包含扩展方法
    /// </summary>
    public class ProductVisitRecordDal : ProductVisitRecord
    {
        /// <summary>
        /// 数据库实例对象，当做为租户时会用到
        /// </summary>
        private string _dbName;
        /// <summary>
        /// 构造函数
        /// </summary>
        public ProductVisitRecordDal()
        {
            _dbName = "";
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbkey">数据库的Key，用于指向指定数据库的连接对象</param>
        public ProductVisitRecordDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }
        public DataTable GetVisitDate(Guid customerId,int pageSize,int pageIndex,out int Counts)
        {
            Counts = 0;
            try
            {
                // The grouped subquery, aliased t, is used as the pager's table source, so the
                // pager sees one row per distinct VisitDate. The customer Guid is formatted
                // directly into the SQL text.
                string sql = string.Format(@"(SELECT VisitDate FROM ProductVisitRecord WHERE CustomerId='{0}' GROUP BY VisitDate)t",customerId);
                return GetListByPager(sql, "*", "1=1", "VisitDate DESC", pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                // On failure Counts keeps its initial 0 and null is returned, so callers must
                // check for null before using the table.
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
    }
}
