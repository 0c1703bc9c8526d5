/*
 * Records one commission grant log inside a SQL transaction, recomputes the parent grant's
 * settlement status from the order's existing logs, and then queues the payout.
 * UpdateDistributionOrderState reads the logs, adds the new one, updates the grant and calls
 * DistributionCommissionQueueDal.UpdateQueue, rolling back and returning false when any step fails
 * or throws. The database name given to the constructor is reused to build the grant DAL on each
 * call.
 */
using System;
using BraveRel.Model;
using BraveRel.DAL;
using System.Data;
using BraveRel.Comm;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using BraveRel.Redis;
using Newtonsoft.Json;

namespace BraveRel.DAL
{
    public class DistributionCommissionGrantLogDal : DistributionCommissionGrantLog
    {
        private string _dbName;
        private DistributionCommissionGrantDal commissionGrantDal;

        public DistributionCommissionGrantLogDal()
        {
            _dbName = "";
        }

        public DistributionCommissionGrantLogDal(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
        }

        /// <summary>
        /// 更新订单分销发放状态，订单和发放记录更新 状态+流水+发放队列（已有流水生成）
        /// </summary>
        public bool UpdateDistributionOrderState(Model.DistributionCommissionGrant item, Model.DistributionCommissionGrantLog grantLog, Model.DistributionCommissionQueue commissionQueue)
        {
            decimal itemMoeny = 0;
            commissionGrantDal = new DistributionCommissionGrantDal(_dbName);
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        bool isJine = false;//是否有待支付或者支付中的流水

                        // Logs in state 3 are left out of both the sum and the pending check. The
                        // query runs before Add, so the new log is not in dt and its Money is
                        // added separately below.
                        DataTable dt = GetList(string.Format("OrderId={0} and State!=3", item.OrderId));
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                itemMoeny += Convert.ToDecimal(dr["Money"]);
                                // States 1 and 4 are the pending or paying logs named in the
                                // flag's comment, and a single such row is enough to rule out full
                                // transfer.
                                if (Convert.ToInt32(dr["State"]) == 1 || Convert.ToInt32(dr["State"]) == 4)
                                {
                                    isJine = true;
                                }
                            }
                        }

                        //是否有支付中金额
                        bool isCash = false;
                        if (grantLog.State == 4)
                        {
                            isCash = true;
                        }

                        // The log is written through trans, so a later failed grant update or an
                        // exception rolls it back too.
                        if (!Add(grantLog, trans))
                        {
                            trans.Rollback();
                            return false;
                        }
                        if (grantLog.State != 3)
                        {
                            // Example: SalesOneAmount 60 plus SalesTwoAmount 40 is 100. Earlier
                            // logs of 70 plus a new log of 30 reach 100, so the total is covered,
                            // while a new log of 20 reaches only 90 and gives status 3.
                            if (item.SalesOneAmount + item.SalesTwoAmount <= itemMoeny + grantLog.Money)
                            {
                                // Full transfer (2) needs no pending row and a new log in neither
                                // state 4 nor state 1. Otherwise a covered total still counts as
                                // partial (5).
                                if (!isJine && !isCash && grantLog.State != 1)
                                {
                                    item.SettlementStatus = 2; //全部转账
                                }
                                else
                                {
                                    item.SettlementStatus = 5; //部分转账
                                }

                            }
                            else
                            {
                                item.SettlementStatus = 3;
                            }
                        }
                        else
                        {
                            // A new log in state 3 sets status 3 without looking at the totals.
                            item.SettlementStatus = 3;
                        }

                        item.UpdateTime = System.DateTime.Now;
                        if (!commissionGrantDal.Update(item, trans))
                        {
                            trans.Rollback();
                            return false;
                        }

                        DistributionCommissionQueueDal commissionQueueDal = new DistributionCommissionQueueDal();
                        // isCash is true only for a log in state 4. It decides whether the entry
                        // waits in the queue or is stored as already paid.
                        if (!commissionQueueDal.UpdateQueue(grantLog, isCash, commissionQueue))
                        {
                            trans.Rollback();
                            return false;
                        }

                        trans.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged and the transaction rolled back, then control
                        // falls through to return false.
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
            }
            return false;
        }

    }
}
