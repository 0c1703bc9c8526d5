/*
 * Lists log records through a paging stored procedure, and adds a log record together with an
 * optional logistics update in one transaction. AddLog writes the log row first and updates the
 * logistics row only when one is given. It commits only if both writes report success; a false
 * result or an exception rolls the transaction back. Paging failures return null with a count of
 * 0.
 */
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// 日志数据表操作
    /// </summary>
    public class EDLogDal : EDLog
    {
        /// <summary>
        /// Recreated on each AddLog call; baseDal is used only for its connection string.
        /// </summary>
        private BaseDal baseDal;
        private EDBalance eDBalanceDal;
        private LogisticsData logisticsDataDal;

        /// <summary>
        /// 获取日志列表
        /// </summary>
        /// <param name="strWheres">查询条件</param>
        /// <param name="pageSize">取值条数</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="Counts">查询结果总数量</param>
        public DataTable GetEDLogList(string strWheres, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                Counts = 0;
                SqlParameter[] parameters = {
					new SqlParameter("@strWhere", SqlDbType.VarChar, 1000000),
                    new SqlParameter("@pageSize", SqlDbType.Int),
                    new SqlParameter("@pageIndex", SqlDbType.Int),
                    new SqlParameter("@Counts", SqlDbType.Int)
                };
                parameters[0].Value = strWheres;
                parameters[1].Value = pageSize;
                parameters[2].Value = pageIndex;
                // The total comes back through RunProcedure's out argument.
                parameters[3].Direction = ParameterDirection.Output;
                DataSet ds = RunProcedure("Proc_GetEDLogList", parameters, "ds", out Counts);
                return ds.Tables[0];
            }
            catch (System.Exception ex)
            {
                // On failure the caller receives null and a count of 0.
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 增加日志信息
        /// </summary>
        /// <param name="log">日志信息</param>
        /// <param name="logistics">物流信息</param>
        public bool AddLog(Model.EDLog log, Model.LogisticsData logistics)
        {
            bool flag = true;

            // The connection comes from a BaseDal built with a null key, and both writes use that
            // connection's transaction.
            baseDal = new BaseDal(null);
            eDBalanceDal = new EDBalance();
            logisticsDataDal = new LogisticsData();
       
            using (SqlConnection conn = new SqlConnection(baseDal.ConnectionString))
            {
                conn.Open();
                // This transaction is not in a using block, so each path calls Commit or Rollback
                // explicitly.
                SqlTransaction trans = conn.BeginTransaction();
                try
                {
                    // 1. 增加日志
                    if (!Add(log, trans))
                    {
                        // A failed log insert rolls back and returns false without raising an
                        // exception.
                        trans.Rollback();
                        return false;
                    }
                    // 2. 修改物流数据
                    if (logistics != null && !logisticsDataDal.Update(logistics, trans))
                    {
                        // A failed logistics update also undoes the log insert; a null logistics
                        // skips straight to commit.
                        trans.Rollback();
                        return false;
                    }
                    else
                    {
                        trans.Commit();
                    }
                }
                catch (System.Exception ex)
                {
                    // An exception from either write sets the result to false before the rollback.
                    flag = false;
                    trans.Rollback();
                    ExceptionHandler.HandleException(ex);
                }
            }
            return flag;
        }
    }
}
