/*
 * Reads bank account rows from a bankAccountData table in a database the caller names, through a
 * three-part name, optionally filtered to one ManufacturersId.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using BraveRel.Comm;
using System.Text;

namespace BraveRel.DAL
{
    /// <summary>
    /// 银行账户表
    /// </summary>
    public class BankAccountDataDal : BankAccountData
    {	
        public BankAccountDataDal() { }

        public BankAccountDataDal(string dbkey)
            : base(dbkey)
        {

        }

        /// <summary>
        /// 获取银行账户信息
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="MId"></param>
        /// <returns></returns>
        public DataTable GeBankAccount(string DbName,string MId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM   ");
            if (DbName.Trim() != "")
            {
                // DbName becomes the database part of DbName.dbo.bankAccountData, and the MId
                // filter is considered only when DbName is non-blank.
                strSql.Append(String.Format("{0}.dbo.bankAccountData ", DbName));
                if (MId.Trim() != "")
                {
                    // Single quotes in MId are doubled so the value stays inside its SQL string
                    // literal; a blank MId returns every row of that table.
                    strSql.Append(string.Format(" where ManufacturersId='{0}'", MId.Replace("'", "''")));
                }
            }
            return this.Query(strSql.ToString()).Tables[0];
        }
    }
}
