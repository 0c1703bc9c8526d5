/*
 * Reads the AlipayConfig rows whose Iseffective flag is 1 from a database chosen by name, and
 * returns the first result table of the inherited Query helper.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    public class AlipayConfigDal : AlipayConfig
    {
        public DataTable GeAlpayConfig(string DbName)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select * ");
            sb.Append(" FROM   ");
            if (DbName.Trim() != "")
            {
                // The name is placed before dbo, so the query can reach a database other than the
                // connection's default.
                sb.Append(String.Format("{0}.dbo.AlipayConfig where Iseffective=1", DbName));  
            }
            return Query(sb.ToString()).Tables[0];
        }
    }
}
