/*
 * Records how much live-stream traffic a broadcast used and subtracts it from the distributor's
 * flow balance. AddAndUpdateBalance first validates its inputs, resolves the manufacturer's
 * database key through AccountDal and loads the broadcast from that database. Only then does it
 * open a transaction on WelleLixDB_Sys, insert the usage record and decrement SurplusFlow. If
 * either write reports failure or throws, the transaction is rolled back and false is returned.
 */
using System;
using BraveRel.Model;
using BraveRel.Redis;
using BraveRel.Comm;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
    /// <summary>
    /// 直播流量使用记录
    /// </summary>
    public class LiveFlowUseBalanceDal:LiveFlowUseBalance
    {
        private LiveBroadcastDal livebroadcastDal;
        private AccountDal accountDal;
        private LiveFlowBalance balanceDal = new LiveFlowBalance();
        private BaseDal baseDal = new BaseDal("WelleLixDB_Sys");
   
        public LiveFlowUseBalanceDal()
        { }

        #region 扩展方法

        /// <summary>
        /// 插入直播流量使用记录并更新余额
        /// </summary>
        /// <param name="manufacturersId">厂家id</param>
        /// <param name="liveId">直播ID</param>
        /// <param name="affidataId">分销商id</param>
        /// <param name="liveFlow">直播使用的流量(单位:KB)</param>
        /// <returns></returns>
        public bool AddAndUpdateBalance(Guid manufacturersId,Guid affidataId,long liveId,decimal liveFlow)
        {
            bool result = false;
            // Non-positive broadcast ids or flow amounts return false before any database is
            // touched.
            if (liveId <= 0 || liveFlow <= 0)
            {
                return result;
            }
            this.accountDal = new AccountDal();
            string dbkey = accountDal.GetDB(manufacturersId);
            if (string.IsNullOrWhiteSpace(dbkey))
            {
                return result;
            }
            this.livebroadcastDal = new LiveBroadcastDal(dbkey);
            Model.LiveBroadcast live = this.livebroadcastDal.GetModel(liveId);
            // A missing broadcast, one with a non-positive Id, or one whose stored LiveFlow is not
            // positive ends the call with false. The stored LiveFlow is only checked here; the
            // caller's liveFlow is the amount that gets recorded.
            if ( live == null || live.Id <= 0 || live.LiveFlow <= 0)
            {
                return result;
            }
            using (SqlConnection conn = new SqlConnection(this.baseDal.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        string userId = "";
                        // The input is divided by 1024 twice and rounded to four places away from
                        // zero. For example, 5242880 becomes 5.0000 and 1000 becomes 0.0010.
                        decimal liveFlow_KB = Math.Round((liveFlow / 1024 / 1024), 4, MidpointRounding.AwayFromZero);//把单位转成GB
                        Model.LiveFlowUseBalance useItem = new Model.LiveFlowUseBalance()
                        {
                            Id = Guid.NewGuid(),
                            ManufacturersId = manufacturersId,
                            CustomerId = affidataId,
                            LiveId = liveId,
                            UseFlow = liveFlow_KB,
                            Creater = userId,
                            CreateDate = DateTime.Now
                        };
                        if (!this.Add(useItem,trans))
                        {
                            trans.Rollback();
                            return false;
                        }
                        // The decrement is computed in SQL as SurplusFlow minus the value on the
                        // balance rows matching the manufacturer and customer, so it applies to
                        // the stored figure at execution time. A false result from Update also
                        // rolls back the usage insert.
                        if (!this.balanceDal.Update(string.Format("SurplusFlow=SurplusFlow-{0},Modifier='{1}',ModifierDate='{2}'", liveFlow_KB, userId, DateTime.Now), string.Format("ManufacturersId='{0}' and CustomerId='{1}'", manufacturersId, affidataId), trans))
                        {
                            trans.Rollback();
                            return false;
                        }
                        trans.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }        

        #endregion
    }
}
