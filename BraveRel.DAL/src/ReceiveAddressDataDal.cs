/*
 * Data access for customer receiving-address rows, built on the ReceiveAddressData base class and
 * its ConnectionString, Update and QueryTran members. The two write methods each open their own
 * connection and transaction, run several Update calls that are all scoped by CustomerId, and
 * commit them together or roll all of them back. The read methods instead take a caller's
 * transaction: GetModel turns the DataTable from GetList into a list of ReceiveAddressData and
 * keeps the first row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;
namespace BraveRel.DAL
{
    /// <summary>
    /// 类ReceiveAddressDataDal
    /// 描述：
    /// 创建于：2014/6/20 14:43:08
    /// </summary>
    public class ReceiveAddressDataDal : ReceiveAddressData
    {
        public ReceiveAddressDataDal() { }
        /// <summary>
        /// The dbkey is handed to the base class unchanged; the connection string used below comes
        /// from there.
        /// </summary>
        public ReceiveAddressDataDal(string dbkey)
            : base(dbkey)
        { }

        /// <summary>
        /// 删除收货地址，并设置一个默认的收货地址
        /// </summary>
        /// <param name="receiveAddressId">要删除的主键</param>
        /// <param name="newDefaultId">新默认的收货地址,如果新的id为0则不设置默认地址</param>
        /// <param name="customerId">客户id</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool DeleteAndSetDefault(long receiveAddressId, long newDefaultId, Guid customerId)
        {
            bool result = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        // The row is not removed: the method sets Release=0 on it, matched by both
                        // Id and CustomerId, so another customer's address id changes nothing.
                        Update("Release=0", string.Format("[Id]={0} AND [CustomerId]='{1}'", receiveAddressId, customerId), tran);
                        // A newDefaultId of 0 skips the default step, so only the Release change
                        // is committed.
                        if (newDefaultId != 0)
                            Update("[IsDefault]=1", string.Format("[CustomerId]='{0}' AND [Id]={1}", customerId, newDefaultId), tran);
                        tran.Commit();
                        result = true;
                    }
                    catch
                    {
                        // Any exception in either Update is swallowed here, both changes are
                        // undone, and the method returns false.
                        tran.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 设为默认收货地址
        /// </summary>
        /// <param name="receiveAddressId">主键</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool UpdateDefault(long receiveAddressId, Guid customerId)
        {
            bool result = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        // The three updates leave exactly one default for the customer. For
                        // example, if address 5 is the default and 7 is chosen, this step clears
                        // 5, the next sets 7, and the last clears every other row except 7.
                        Update("[IsDefault]=0", string.Format("[IsDefault]=1 AND [CustomerId]='{0}'", customerId), tran);
                        Update("[IsDefault]=1", string.Format("[Id]={0} AND [CustomerId]='{1}'", receiveAddressId, customerId), tran);
                        // The Id is formatted into a one-element NOT IN list, so this clears the
                        // flag on all of the customer's other rows.
                        Update("[IsDefault]=0", string.Format("[Id] not in ({0}) AND [CustomerId]='{1}'", receiveAddressId, customerId), tran);
                        tran.Commit();
                        result = true;
                    }
                    catch
                    {
                        tran.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 查找一条数据
        /// </summary>
        /// <param name="receiveAddressId">主键</param>
        /// <param name="tran">事务</param>
        /// <returns>返回定的实体类信息</returns>
        public ReceiveAddressData GetModel(long receiveAddressId, SqlTransaction tran)
        {
            // This builds an Id-only filter with no CustomerId condition and delegates to the
            // string overload.
            return GetModel(string.Format("Id={0}", receiveAddressId), tran);
        }

        /// <summary>
        /// 查找一条数据
        /// </summary>
        /// <param name="where">条件语句</param>
        /// <param name="tran">事务</param>
        /// <returns>返回定的实体类信息</returns>
        public ReceiveAddressData GetModel(string where, SqlTransaction tran)
        {
            IList<ReceiveAddressData> list = DataTableHelper.DataTableToList<ReceiveAddressData>(GetList(where, tran));
            if (list != null && list.Count > 0)
            {
                return list[0];
            }
            // When no row matches, an empty new instance is returned rather than null, so callers
            // must check its fields to detect "not found".
            return new ReceiveAddressData();
        }
        /// <summary>
        /// 批量查找信条数据
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <param name="tran">事务</param>
        /// <returns>返回定的数据表信息</returns>
        public DataTable GetList(string strWhere, SqlTransaction tran)
        {
            try
            {
                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM ReceiveAddressData ");
                // The caller's filter goes through SQLHelper.whereSQLFilterKeyWord before it is
                // appended to the query.
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                // An empty or whitespace-only filter adds no WHERE clause, so every row in the
                // table is returned.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the result set is used.
                return QueryTran(strSql.ToString(), tran).Tables[0];
            }
            catch (Exception ex)
            {
                // Errors are passed to ExceptionHandler, and the method returns null instead of
                // throwing.
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
    }
}
