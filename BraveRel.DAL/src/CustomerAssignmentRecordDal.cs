using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:CustomerAssignmentRecord
    /// 指派客户给上级历史记录
    /// </summary>
    public class CustomerAssignmentRecordDal : CustomerAssignmentRecord
    {
        private string _dbName;
        public CustomerAssignmentRecordDal()
        {
            _dbName = string.Empty;
        }

        /// <summary>
		/// 构造方法，带数据库
		/// </summary>
		/// <param name="dbkey">数据库关键字</param>
        public CustomerAssignmentRecordDal(string dbkey) : base(dbkey)
        {
            _dbName = dbkey;
        }

        #region  ExtensionMethod

        /// <summary>
        /// 获得数量
        /// </summary>
        /// <param name="where">条件</param>
        /// <returns></returns>
        public int GetCount(string where)
        {
            int count = 0;
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("SELECT COUNT(0) FROM [CustomerAssignmentRecord]");

                if (!string.IsNullOrEmpty(where))
                {
                    strSql.AppendFormat(" WHERE {0} ", where);
                }

                DataSet ds = Query(strSql.ToString());

                if (ds.Tables != null && ds.Tables[0].Rows.Count > 0)
                {
                    count = Transform.TransInt32(ds.Tables[0].Rows[0][0].ToString());
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }

            return count;
        }

        /// <summary>
        /// 查询有未查看指派的客户数量
        /// </summary>
        /// <param name="ParentId">上级ID</param>
        /// <param name="cusWhere">客户数据的条件</param>
        /// <returns></returns>
        public int GetNotReadAssignmentCustomerCount(Guid ParentId,string cusWhere)
        {
            int count = 0;
            string sqlStr = 
                string.Format(
@"select COUNT(0) from CustomerAssignmentRecord CAR
Inner join 
(
	Select Id from CustomerData {1}
) Cu on Cu.Id = CAR.Id
where CAR.ParentId = '{0}' and CAR.IsRead = 0 ", ParentId,
  string.IsNullOrEmpty(cusWhere) ? string.Empty : string.Format(" where {0}", cusWhere));
            try
            {
                DataSet ds = Query(sqlStr.ToString());
                if (ds.Tables != null && ds.Tables[0].Rows.Count > 0)
                {
                    count = Transform.TransInt32(ds.Tables[0].Rows[0][0].ToString());
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return count;
        }
        
        #endregion ExtensionMethod

    }
}
