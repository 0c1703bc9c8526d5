/*
 * Builds a select of the effective WeixPlayConfig rows in the database named by DbName and returns
 * them as a DataTable.
 */
using System;
using System.Text;
using BraveRel.Model;
using System.Data;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
   public class WeixPlayConfigDal: WeixPlayConfig
    {
        public WeixPlayConfigDal()
        {
        }
        public DataTable GeWxpayConfig(string DbName)
        {

            
            
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");

            strSql.Append(" FROM   ");
            if (!string.IsNullOrEmpty(DbName))
            {
                // Doubling each ] keeps the name inside one bracketed identifier, e.g. a]b becomes
                // [a]]b].
                strSql.Append(string.Format("  [{0}].dbo.WeixPlayConfig  where Iseffective=1", DbName.Replace("]", "]]")));
            }
          
           DataTable payinfoList=Query(strSql.ToString()).Tables[0];

           return payinfoList;
        }
    }
}
