/*
 * Reads the LinkmanData view, adding a WHERE clause only when the condition is non-blank. Any
 * error is logged and null is returned instead of a table.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using Newtonsoft.Json;
using BraveRel.Model;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:LinkmanData
	/// </summary>
	public partial class LinkmanDataDal:LinkmanData
	{
        private string _dbName;
        public LinkmanDataDal()
            : base()
        {
            _dbName = "";
        }

        public LinkmanDataDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }
        public DataTable GetListByView(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM View_LinkmanData ");
                // A whitespace-only condition reads every row; a null condition throws here, and
                // the catch turns that into a null result.
                if (strWhere.Trim() != "")
                {
                    // The condition is appended as given, so it must be valid SQL for the view's
                    // columns.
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
	}
}
