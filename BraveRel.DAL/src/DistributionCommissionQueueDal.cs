/*
 * Turns a grant log into a payout queue entry after charging the manufacturer's balance.
 * UpdateQueue skips logs in state 3 or with PaymentType 1. Otherwise it deducts the log's Money
 * from SurplusAmount. It then either marks the entry as paid now or picks its planned payment day
 * from the list GetPrePayList builds out of queued rows and configured caps. It returns Add's
 * result, or false when the balance update fails or anything throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Model;
using BraveRel.DAL;
using System.Data;
using BraveRel.Comm;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace BraveRel.DAL
{
    public class DistributionCommissionQueueDal : DistributionCommissionQueue
    {
        /// <summary>
        /// 更新发放队列
        /// </summary>
        public bool UpdateQueue(Model.DistributionCommissionGrantLog grantLog, bool isQueue, Model.DistributionCommissionQueue commissinQueue)
        {
            try
            {
                // Nothing is deducted or queued for these logs, and the caller still sees success.
                if (grantLog.State == 3 || grantLog.PaymentType == 1)
                {
                    return true;
                }
                // The balance row is matched by CustomerId against the log's ManufacturersId, with
                // single quotes doubled.
                if (!new DistributionBalanceDal().Update(string.Format("SurplusAmount=SurplusAmount-{0}", grantLog.Money), string.Format("CustomerId='{0}'", ("" + grantLog.ManufacturersId).Replace("'", "''"))))
                {
                    return false;
                }
                int state = 1;
                // Without queuing, the entry is stored as state 3, with today's date as the
                // planned time and the current time as the actual payment time.
                if (!isQueue)
                {
                    state = 3; //不进入队列，支付成功
                }

                DistributionPayModel model = new DistributionPayModel();

                decimal dayMax = Transform.TransDecimal(ConfigHelper.GetConfig("utility", "DistributionSetting", "DistributionUserMax"));
                decimal accountMax = Transform.TransDecimal(ConfigHelper.GetConfig("utility", "DistributionSetting", "DistributionAccountMax"));
                decimal getMax = dayMax;

                // Rows planned from today onward, excluding state 4, are the existing load that
                // each candidate day is checked against.
                DataTable dt = GetList(string.Format("PrePaymentTime>='{0}' and State!=4", DateTime.Now.ToString("yyyyMMdd")));
                List<DistributionPayModel> preList = model.GetPrePayList(DateTime.Now, dt, accountMax, accountMax);

                // ModifyTime and ActualPaymentTime start at SqlDateTime.MinValue, which lies
                // within SQL Server's datetime range, unlike DateTime.MinValue.
                Model.DistributionCommissionQueue queue = new Model.DistributionCommissionQueue()
                {
                    Id = GetRandomId.CreateModelId(),
                    ManufacturersId = grantLog.ManufacturersId,
                    CustomerId = grantLog.CustomerId,
                    OrderId = grantLog.OrderId,
                    CommissionGrantId = grantLog.CommissionGrantId,
                    DistributorId = grantLog.DistributorId,
                    DistributorLevel = grantLog.DistributorLevel,
                    IsTiming = false,
                    Amount = grantLog.Money,
                    GrantLogId = grantLog.Id,
                    State = state,
                    Release = true,
                    Remark = "",
                    Creater = grantLog.Creater,
                    CreateTime = DateTime.Now,
                    ModifyTime = SqlDateTime.MinValue.Value,
                    ActualPaymentTime = SqlDateTime.MinValue.Value,
                    APPID = commissinQueue.APPID,
                    MCHID = commissinQueue.MCHID,
                    WxKey = commissinQueue.WxKey,
                    WxDescription = commissinQueue.WxDescription,
                    DistributorOpenId = commissinQueue.DistributorOpenId,
                    TraceNo = commissinQueue.TraceNo
                };

                if (state == 3)
                {
                    queue.PrePaymentTime = DateTime.Now.Date;
                    queue.ActualPaymentTime = DateTime.Now;
                }
                else
                {
                    // The first day whose remaining room fits the amount wins. The last listed day
                    // is taken without a check as the fallback. An empty list leaves
                    // PrePaymentTime unassigned.
                    for (int i = 0; i < preList.Count; i++)
                    {
                        getMax = dayMax;

                        if (i == preList.Count - 1)
                        {
                            queue.PrePaymentTime = preList[preList.Count - 1].PreDate;
                        }
                        else
                        {
                            // Example: with dayMax 500 and 300 already planned for this
                            // distributor on that day, getMax is 200. An amount of 150 lands on
                            // that day if the day's AmmountCan also allows it, while 250 moves on
                            // to the next day.
                            getMax = dayMax - dt.Rows.Cast<DataRow>().Where(t => t["DistributorId"].ToString() == queue.DistributorId.ToString() && t["PrePaymentTime"] != DBNull.Value && Convert.ToDateTime(t["PrePaymentTime"]).Date == preList[i].PreDate).Sum(t => Convert.ToDecimal(t["Amount"]));
                            if (queue.Amount <= getMax && queue.Amount <= preList[i].AmmountCan)
                            {
                                queue.PrePaymentTime = preList[i].PreDate;
                                break;
                            }
                        }
                    }
                }
                return Add(queue);
            }
            catch (Exception ex)
            {
                // The exception is logged and the result is reported as false.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
    }
}
