/*
 * Counts and pages SysNoticeRead rows and works out how many notices a user has not read.
 * GetNoReadCount builds one query that flags each SysNotice as read or unread for the customer
 * with a correlated subquery. It then counts the unread notices that match the scope, the optional
 * type and the target-user filters. Its string inputs first pass through EscapeSqlValue.
 */
using System;
using System.Linq;
using System.Text;
using BraveRel.Model;
using BraveRel.Comm;
using System.Data;

namespace BraveRel.DAL
{
    public class SysNoticeReadDal : SysNoticeRead
    {
        public SysNoticeReadDal()
        {
        }
        public SysNoticeReadDal(string dbName) : base(dbName)
        {
        }

        /// <summary>
        /// 获取SysNoticeRead记录的总数
        /// </summary>
        /// <param name="sysNoticeId"></param>
        /// <returns></returns>
        public int GetCount(Guid sysNoticeId)
        {
            // The Guid is formatted inside quotes as a uniqueidentifier literal.
            string sql = String.Format(@"SELECT COUNT(0) FROM SysNoticeRead WHERE [SysNoticeId]='{0}'", sysNoticeId);
            return Transform.TransInt32(GetSingle(sql).ToString());
        }
        /// <summary>
        /// 获取系统公告(分页)
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="fields"></param>
        /// <param name="orderByFields"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public DataTable GetSysNoticePageList(string sql, int pageSize, int pageIndex, string fields,
            string orderByFields, out int count)
        {
            // Passes the caller's full inner query straight to the inherited pager.
            return base.ListByPager(sql, pageSize, pageIndex, fields, orderByFields, out count);
        }

        /// <summary>
        /// 获取用户未读消息数
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="customerId"></param>
        /// <param name="TrageUserId"></param>
        /// <param name="QuarazoDataId"></param>
        /// <returns></returns>
        public int GetNoReadCount(String dbkey, long type, String customerId, String TrageUserId, string QuarazoDataId)
        {
            // Stays 0 both when nothing matches and when an exception is logged.
            int count = 0;
            try
            {
                // Each value is escaped once here, before it is formatted into the query text
                // below.
                customerId = EscapeSqlValue(customerId);
                TrageUserId = EscapeSqlValue(TrageUserId);
                QuarazoDataId = EscapeSqlValue(QuarazoDataId);
                StringBuilder strSql = new StringBuilder();
                strSql.Append(String.Format(" select count(*)as count from ( select *,case when (select COUNT(*) from SysNoticeRead where SysNotice.Id=SysNoticeRead.SysNoticeId and SysNoticeRead.CustomerId='{0}')>0 then 'true' else 'false' end as isRead from SysNotice ", customerId));
                strSql.Append(String.Format(" where   QuarazoDataId='{0}' ", QuarazoDataId));
                // A type of 0 means no type filter.
                if (type != 0)
                {
                    strSql.Append(" and Type=" + type);
                }
                // A notice counts when its TargetUserId contains customerId or TrageUserId
                // anywhere as a substring; an empty TrageUserId gives '%%', which matches any
                // non-null TargetUserId.
                strSql.Append(String.Format(" and ( TargetUserId like '%{0}%' or TargetUserId like '%{1}%'  ))T where isRead='false'  ", customerId, TrageUserId));
                DataSet ds = Query(strSql.ToString());
                // COUNT(*) returns one row; the empty-string check comes before int.Parse reads
                // it.
                if (ds.Tables[0].Rows[0]["count"].ToString() != "")
                {
                    count = int.Parse(ds.Tables[0].Rows[0]["count"].ToString());
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
            }
            return count;
        }

        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote so the value stays inside its quoted literal; null is
            // returned as null, which String.Format writes as empty text.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
