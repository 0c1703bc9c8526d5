/*
 * Reads second-page floor details through stored procedures and runs caller-supplied SQL against
 * the same data. GetFloorDetailDataList picks the draft or the published procedure depending on
 * isDraft. The two SQL runners handle errors differently: ExecuteSQL catches and returns 0, while
 * InsertExecuteSql catches nothing itself.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class SecondPageFloorDal : SecondPageFloor
    {
        /// <summary>
        /// Holds the key passed to the constructor; the default constructor stores an empty string.
        /// </summary>
        private string _dbName;
        public SecondPageFloorDal() : base() { _dbName = ""; }
        public SecondPageFloorDal(string dbKey) : base(dbKey) { _dbName = dbKey; }

        /// <summary>
        /// 根据楼层Id获得单条楼层明细数据
        /// </summary>
        /// <param name="floorId"></param>
        /// <param name="type"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public DataTable GetFloorDetailDataList(Guid manufacturersId, Guid affidataId, Guid customerId, bool isAgency, int applyTo, long floorId, int type, int flag, bool isDraft, bool isPartialFunctionShield)
        {
            try
            {
                DataSet dataSet = null;
                // Both procedures receive the same nine parameters; the Guids are sent in their
                // text form as VarChar(100) values.
                SqlParameter[] para = { 
                                          new SqlParameter("@ManufacturersId",SqlDbType.VarChar,100),
                                          new SqlParameter("@AffidataId",SqlDbType.VarChar,100),
                                          new SqlParameter("@CustomerId",SqlDbType.VarChar,100),
                                          new SqlParameter("@IsAgency",SqlDbType.Bit,2),
                                          new SqlParameter("@ApplyTo",SqlDbType.Int,2),
                                          new SqlParameter("@FloorId",SqlDbType.BigInt,20),
                                          new SqlParameter("@Type",SqlDbType.Int,2),
                                          new SqlParameter("@Flag",SqlDbType.Int,2),
                                          new SqlParameter("@IsPartialFunctionShield",SqlDbType.Bit,2)
                                      };
                para[0].Value = manufacturersId.ToString();
                para[1].Value = affidataId.ToString();
                para[2].Value = customerId.ToString();
                para[3].Value = isAgency;
                para[4].Value = applyTo;
                para[5].Value = floorId;
                para[6].Value = type;
                para[7].Value = flag;
                para[8].Value = isPartialFunctionShield;

                // isDraft only switches the procedure name; the parameter values are identical.
                if (isDraft)
                {
                    dataSet = this.RunProcedureOutDataSet("Proc_GetSecondPageFloorDraft", para);
                }
                else
                {
                    dataSet = this.RunProcedureOutDataSet("Proc_GetSecondPageFloor", para);
                }

                // Null means the procedure returned no result set or the call threw; otherwise
                // only the first table is returned and any further tables are dropped.
                if (dataSet != null && dataSet.Tables.Count > 0)
                {
                    return dataSet.Tables[0];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="SQLstr"></param>
        /// <returns></returns>
        public int ExecuteSQL(string SQLstr)
        {
            try
            {
                // Runs with no transaction. A null SQLstr throws and ends in the catch, so a
                // result of 0 can mean either that no rows were touched or that the call failed.
                return ExecuteSqlTran(null, SQLstr.ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        /// <summary>
        /// 批量插入（执行存储指令）
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual bool InsertExecuteSql(string sql)
        {
            // True only when the base ExecuteSql reports a positive count; nothing is caught here,
            // so errors pass to the caller unless the base handles them.
            if (ExecuteSql(sql.ToString()) > 0)
                return true;
            return false;
        }

    }
}
