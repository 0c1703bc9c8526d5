/*
 * Records SMS recharges and totals their amounts against the WelleLixDB_Sys database.
 * RechargeAndUpdateBalance writes the recharge row and the balance row inside one SqlTransaction,
 * so either both are stored or neither is. GetRechargeSum runs a plain SUM query through the same
 * BaseDal instance, which also supplies the connection string for the transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class SMSRechargeDal : SMSRecharge
    {
        private SMSBalance balanceDal = new SMSBalance();

        private BaseDal baseDal = new BaseDal("WelleLixDB_Sys");

        /// <summary>
        /// 充值并且更新余额
        /// </summary>
        public bool RechargeAndUpdateBalance(Model.SMSRecharge rechargeItem, Model.SMSBalance balanceItem)
        {
            bool result = false;
            using (SqlConnection conn = new SqlConnection(baseDal.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlt = conn.BeginTransaction())
                {
                    try
                    {
                        // If the order number is already on file, the method returns false without
                        // writing, and the uncommitted transaction is rolled back when the using
                        // block disposes it. Single quotes are doubled so the number stays inside
                        // its literal, and a null number is searched as empty.
                        if (!Exists("[SMSOrderNo] = '" + (rechargeItem.SMSOrderNo ?? "").Replace("'", "''") + "'"))
                        {
                            //插入充值记录表
                            Add(rechargeItem, sqlt);

                            //更新余额表
                            if (balanceDal.Exists(balanceItem.Id))
                            {
                                balanceDal.Update(balanceItem, sqlt);
                            }
                            else
                            {
                                // The balance row is updated when its Id exists and inserted
                                // otherwise, still inside the same transaction as the recharge
                                // row.
                                balanceDal.Add(balanceItem, sqlt);
                            }

                            sqlt.Commit();
                            result = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure is logged and rolled back, and the method returns false
                        // instead of throwing.
                        ExceptionHandler.HandleException(ex);
                        sqlt.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 获取充值金额的SQL语句
        /// </summary>
        /// <param name="rechargeIdsForSql"></param>
        /// <returns></returns>
        public decimal GetRechargeSum(string rechargeIdsForSql)
        {
            // The caller supplies the IN list as ready SQL text, for example "1,2,3".
            string sqlForSum = string.Format(@"SELECT SUM(RechargeMoney) FROM SMSRecharge WHERE [Id] IN ({0})", rechargeIdsForSql);
            DataSet ds = baseDal.Query(sqlForSum);
            if (ds.Tables != null && ds.Tables[0].Rows.Count > 0)
            {
                // SUM yields one row even when no Id matches; its NULL value becomes an empty
                // string through DBNull.ToString before conversion.
                return Transform.TransDecimal(ds.Tables[0].Rows[0][0].ToString());
            }
            else
            {
                return 0M;
            }
        }
    }
}
