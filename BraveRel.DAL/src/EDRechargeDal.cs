/*
 * Records a gift recharge and writes the balance it affects in one transaction, and sums recharge
 * amounts over a list of ids. Both methods go through a BaseDal fixed to the WelleLixDB_Sys key
 * and held by the instance. The balance row is updated when its Id already exists and inserted
 * otherwise.
 */
using System;
using BraveRel.Comm;
using BraveRel.Model;
using System.Data;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
    /// <summary>
    /// 赠送充值数据表操作类
    /// </summary>
    public class EDRechargeDal : EDRecharge
    {
        EDBalance balanceDal = new EDBalance();

        BaseDal baseDal = new BaseDal("WelleLixDB_Sys");


        /// <summary>
        /// 赠送充值
        /// </summary>
        public bool RechargeAndUpdateBalance(Model.EDRecharge rechargeItem, Model.EDBalance balanceItem)
        {
            bool result__ = false;
            using (SqlConnection sqlcon = new SqlConnection(baseDal.ConnectionString))
            {
                sqlcon.Open();

                using (SqlTransaction sqlTran = sqlcon.BeginTransaction())
                {
                    try
                    {
                        this.Add(rechargeItem, sqlTran);

                        // Exists runs without the transaction, and its answer decides between
                        // Update and Add for the balance row.
                        if (balanceDal.Exists(balanceItem.Id))
                        {
                            balanceDal.Update(balanceItem, sqlTran);
                        }
                        else
                        {
                            balanceDal.Add(balanceItem, sqlTran);
                        }


                        sqlTran.Commit();

                        // Set only after the commit; on an exception the error is handled, the
                        // transaction rolls back and false is returned.
                        result__ = true;

                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        sqlTran.Rollback();
                    }
                }
                sqlcon.Close();
            }

            return result__;
        }


        /// <summary>
        /// 获取指定充值记录的总计金额
        /// </summary>
        public decimal GetRechargeSum(string rechargeIdsForSql)
        {
            // rechargeIdsForSql is placed into the IN list as given, so the caller must pass it
            // already formatted, for example as quoted ids separated by commas.
            string sql__ = string.Format("SELECT SUM(RechargeMoney) FROM EDRecharge WHERE [Id] IN ({0})", rechargeIdsForSql);

            DataSet ds__ = baseDal.Query(sql__);

            // SUM returns one row even when no id matches, so the 0M below covers only a result
            // with no rows.
            if (ds__.Tables != null && ds__.Tables[0].Rows.Count > 0)
            {
                return Transform.TransDecimal(ds__.Tables[0].Rows[0][0].ToString());
            }

            return 0M;
        }

    }
}
