/*
 * Adds one runner for caller-built SQL on top of SecondPageFloorDetail and remembers the
 * constructor's database key.
 */
using System;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class SecondPageFloorDetailDal : SecondPageFloorDetail
    {
        private string _dbName;
        public SecondPageFloorDetailDal() : base() { _dbName = ""; }
        public SecondPageFloorDetailDal(string dbKey) : base(dbKey) { _dbName = dbKey; }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="SQLstr"></param>
        /// <returns></returns>
        public int ExecuteSQL(string SQLstr)
        {
            try
            {
                // Executes with no transaction; any exception, including one from a null SQLstr,
                // is logged and reported as 0.
                return ExecuteSqlTran(null, SQLstr.ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

    }
}
