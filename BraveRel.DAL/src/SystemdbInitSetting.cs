/*
 * Runs the stored procedure Proc_SystemdbInitSetting to set up a manufacturer's data. It passes
 * the manufacturer, branch and system user ids and a permission JSON string, and reads back an
 * integer status from the output parameter @RunResultState. The meanings of the status codes are
 * listed on ExecSystemdbInit. The same code is both returned and set in the out parameter, and 6
 * is used when an exception is caught.
 */
using System;
using BraveRel.Comm;
using System.Data.SqlClient;
using System.Data;

namespace BraveRel.DAL
{
    public class SystemdbInitSetting : BaseDal
    {
        public SystemdbInitSetting() : base() { }
        public SystemdbInitSetting(string dbname)
            : base(dbname)
        { }
        /// <summary>
        /// 初始化厂商
        /// </summary>
        /// <param name="ManufacturersId">厂商ID.</param>
        /// <param name="QuarazoDataId">分支机构ID.</param>
        /// <param name="SysUserId">系统用户ID.</param>
        /// <param name="powerValues">权限项json字串.</param>
        /// <param name="RunResultState">返回结果:0 OK,1:已经存在当前数据库名了,2:已经存在当前已经存在当前厂商id了,3:数据库不存在了,4:已经存在当前分支id了,5:已经存在当前系统用户id了,6:其他错误</param>
        /// <returns></returns>
        public int ExecSystemdbInit(string ManufacturersId, String QuarazoDataId, String SysUserId, string powerValues, out int RunResultState)
        {
            try
            {
                // The out parameter must be assigned before the call that may throw.
                RunResultState = 0;
                SqlParameter[] parameters ={
                                            new SqlParameter("@ManufacturersId", SqlDbType.VarChar,50),
                                            new SqlParameter("@QuarazoDataId", SqlDbType.VarChar, 50),
                                            new SqlParameter("@SysUserId", SqlDbType.VarChar, 50),
                                            new SqlParameter("@powerValues", SqlDbType.Text),
                                            new SqlParameter("@RunResultState", SqlDbType.Int)
                                    };
                parameters[0].Value = ManufacturersId;
                parameters[1].Value = QuarazoDataId;
                parameters[2].Value = SysUserId;
                parameters[3].Value = powerValues;
                // Only the status parameter is an output; any result sets go into a local DataSet
                // table named InitData and are dropped.
                parameters[4].Direction = ParameterDirection.Output;
                return RunProcedure_PurchaseOrdersTotalData("Proc_SystemdbInitSetting", parameters, "InitData", out RunResultState);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                RunResultState = 6;
                return 6;
            }
        }

        /// <summary>
        /// 初始化厂商
        /// </summary>
        /// <param name="storedProcName"></param>
        /// <param name="parameters"></param>
        /// <param name="tableName"></param>
        /// <param name="RunResultState">终止事务执行后的判断状态</param>
        /// <returns>事务执行失败后的出错判断状态</returns>
        public int RunProcedure_PurchaseOrdersTotalData(string storedProcName, IDataParameter[] parameters, string tableName, out int RunResultState)
        {
            // The parameter array must include an int output parameter named @RunResultState. This
            // method has no catch, so its exceptions reach the caller.
            RunResultState = 0;
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                DataSet dataSet = new DataSet();
                connection.Open();
                /* 获取数据集 */
                SqlDataAdapter sqlDA = new SqlDataAdapter();
                SqlCommand sqlCmd = BuildQueryCommand(connection, storedProcName, parameters);
                sqlDA.SelectCommand = sqlCmd;
                // Fill runs the procedure and consumes its results; output parameter values are
                // available only after that, which is why the status is read afterwards.
                sqlDA.Fill(dataSet, tableName);
                // A NULL output would make this cast throw; in ExecSystemdbInit that exception
                // becomes status 6.
                RunResultState = ((int)sqlCmd.Parameters["@RunResultState"].Value);
                connection.Close();
                return RunResultState;
            }
        }
    }
}
