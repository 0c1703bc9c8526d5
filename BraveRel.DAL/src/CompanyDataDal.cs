/*
 * Reads CompanyData rows with an optional filter, using either a caller-supplied connection string
 * or the base class's ConnectionString.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using BraveRel.Comm;
using BraveRel.Redis;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:CompanyData
    /// </summary>	
    public class CompanyDataDal : CompanyData
    {

        string _dbName;
        public CompanyDataDal()
        {
            _dbName = "";
        }
        public CompanyDataDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }

        public System.Data.DataTable GetListWithConn(string strWhere, string strConn)
        {
            try
            {
                // A supplied connection string is noted through the exception handler's string
                // overload before it replaces ConnectionString.
                if (!string.IsNullOrEmpty(strConn))
                {
                    ExceptionHandler.HandleException("使用指定的连接字符串\r\n");
                }
                strConn = (string.IsNullOrEmpty(strConn) ? ConnectionString : strConn);
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM CompanyData ");
                // A whitespace-only filter means no WHERE clause. A null strWhere throws on Trim,
                // and the catch turns that into a null result.
                if (strWhere.Trim() != "")
                {
                    strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                    strSql.Append(" where " + strWhere);
                }
                return QueryWithConn(strSql.ToString(), strConn).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
    }
}
