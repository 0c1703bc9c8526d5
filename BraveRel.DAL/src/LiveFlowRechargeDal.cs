/*
 * Writes flow recharges and reads recharge totals against the WelleLixDB_Sys connection.
 * RechargeAndUpdateBalance inserts a recharge record, then updates or inserts the matching balance
 * row, all inside one transaction so that a failure rolls back both. GetRechargeSum adds up
 * RechargeMoney over a quoted id list built by ToSqlValueList.
 */
using System;
using System.Linq;
using System.Data;
using BraveRel.Model;
using BraveRel.Redis;
using BraveRel.Comm;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
    /// <summary>
    /// 流量充值记录
    /// </summary>
    public class LiveFlowRechargeDal : LiveFlowRecharge
    {
        private LiveFlowBalance balanceDal = new LiveFlowBalance();
        private BaseDal baseDal = new BaseDal("WelleLixDB_Sys");

        public LiveFlowRechargeDal()
        { }

        #region 扩展方法

        /// <summary>
        /// 插入流量充值记录并更新余额(余额不存在,则插入余额;存在则更新余额)
        /// </summary>
        /// <param name="rechargeItem">充值记录</param>
        /// <param name="balanceItem">余额实体</param>
        /// <returns></returns>
        public bool RechargeAndUpdateBalance(Model.LiveFlowRecharge rechargeItem, Model.LiveFlowBalance balanceItem)
        {
            bool result = false;
            using (SqlConnection conn = new SqlConnection(this.baseDal.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {                      
                        this.Add(rechargeItem,trans);
                        // The balance row is chosen by balanceItem.Id. A known Id is overwritten
                        // with the caller's entity; an unknown one is inserted as a new row.
                        if (this.balanceDal.Exists(balanceItem.Id))
                        {
                            this.balanceDal.Update(balanceItem, trans);
                        }
                        else
                        {
                            this.balanceDal.Add(balanceItem,trans);
                        }
                        trans.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        // The exception is logged, both the recharge insert and any balance change
                        // are rolled back, and the method returns false.
                        trans.Rollback();
                    }                    
                }
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 根据充值id集合获取充值总额
        /// </summary>
        /// <param name="rechargeIdsForSql">充值id集合(sql字符串)[例如:'1','2']</param>
        /// <returns></returns>
        public decimal GetRechargeSum(string rechargeIdsForSql)
        {
            string strSql = string.Format("SELECT SUM(RechargeMoney) FROM LiveFlowRecharge WHERE [Id] IN ({0})", ToSqlValueList(rechargeIdsForSql));
            DataSet ds = this.baseDal.Query(strSql);
            // SUM without GROUP BY yields one row even when no Id matches, holding NULL, and
            // ToString turns that NULL into an empty string before TransDecimal converts it. For
            // example, ids '1','2' with RechargeMoney 100 and 50 give 150.
            if (ds.Tables != null && ds.Tables[0].Rows.Count > 0)
            {
                return Transform.TransDecimal(ds.Tables[0].Rows[0][0].ToString());
            }
            return 0;
        }

        /// <summary>
        /// 将逗号分隔的值列表转换为带引号的SQL值列表
        /// </summary>
        private static string ToSqlValueList(string values)
        {
            // Uses the same conversion as the invoice DAL. Each comma-separated piece loses
            // surrounding spaces, parentheses and single quotes, has inner quotes doubled and is
            // re-quoted, so 1,2 becomes '1','2'.
            return string.Join(",", values.Split(',').Select(v => "'" + v.Trim().Trim('(', ')').Trim().Trim('\'').Replace("'", "''") + "'"));
        }

        #endregion
    }
}
