/*
 * Reads the newest login record of one customer from one login source. The query keeps a single
 * row ordered by LoginTime descending, so the table holds the latest login or is empty when none
 * exists. A query failure is logged and yields null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:VisitorLoginRecord
	/// </summary>
	public class VisitorLoginRecordDal:VisitorLoginRecord
	{
		private string _dbName;

        public VisitorLoginRecordDal():base()
		{
			_dbName ="";
		}

		public VisitorLoginRecordDal(string dbName):base(dbName)
		{
			_dbName = dbName;
		}
        /// <param name="customerId">客户Id</param>
        /// <param name="source">访问来源，1app 2公众号</param>
        /// <returns></returns>
        public DataTable GetLatestRecord(Guid customerId,int source)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // The Guid and int are formatted into quoted literals in the SQL text.
                strSql.AppendFormat("select top 1 a.*    from [dbo].[VisitorLoginRecord] a  where a.CustomerId = '{0}' and LoginSource='{1}' order by a.LoginTime desc ", customerId,source);
                return this.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }
	}
}
