/*
 * Handles image-search recharges against the WelleLixDB_Sys database. RechargeAndUpdateBalance
 * inserts a recharge row and then updates or inserts the matching balance row, all in one
 * transaction. If either step throws, both are rolled back and false is returned. GetRechargeSum
 * totals RechargeMoney over a list of Ids supplied as SQL text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:ImageSearchRecharge
	/// </summary>
	public partial class ImageSearchRechargeDal:ImageSearchRecharge
	{
        private ImageSearchBalance balanceDal = new ImageSearchBalance();
        /// <summary>
        /// Supplies both the connection string for the transaction and the connection for the sum
        /// query.
        /// </summary>
        private BaseDal baseDal = new BaseDal("WelleLixDB_Sys");
        public ImageSearchRechargeDal()
		{ }

        /// <summary>
        /// 保存充值记录并更新账户余额
        /// </summary>
        /// <returns></returns>
        public Boolean RechargeAndUpdateBalance(BraveRel.Model.ImageSearchRecharge rechargeItem, BraveRel.Model.ImageSearchBalance balanceItem)
        {
            Boolean result = false;
            using (SqlConnection conn = new SqlConnection(baseDal.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        this.Add(rechargeItem, tran);
                        //存在，更新
                        if (balanceDal.Exists(balanceItem.Id))
                        {
                            balanceDal.Update(balanceItem, tran);
                        }
                        else
                        {
                            balanceDal.Add(balanceItem, tran);
                        }
                        // The commit is reached only when the insert and the balance write both
                        // succeed; otherwise the catch rolls back and result stays false.
                        tran.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        tran.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 获取充值记充值总额
        /// </summary>
        /// <param name="rechargeIdsForSql"></param>
        /// <returns></returns>
        public decimal GetRechargeSum(string rechargeIdsForSql)
        {
            // The Id list is placed inside IN (...) as given, so it must already be valid SQL, for
            // example quoted values separated by commas.
            string sql = string.Format("SELECT SUM(RechargeMoney) FROM ImageSearchRecharge WHERE [Id] IN ({0})", rechargeIdsForSql);
            DataSet ds = baseDal.Query(sql);
            if (ds.Tables != null && ds.Tables[0].Rows.Count > 0)
            {
                return Transform.TransDecimal(ds.Tables[0].Rows[0][0].ToString());
            }
            // Zero is returned only when the query yields no row at all.
            return 0;
        }
	}
}
