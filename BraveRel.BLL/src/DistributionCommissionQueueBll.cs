/*
 * Plans when commission payouts are made by WeChat so that daily limits hold. The limits come from
 * configuration: a per-payment lower bound, DistributionUserMax (used both as the per-payment
 * upper bound and as each distributor's daily maximum) and DistributionAccountMax (the
 * account-wide daily maximum). SetPrePaymentTime and UpdateQueue read the pending queue from today
 * on and turn it into a day-by-day capacity plan with DistributionPayModel.GetPrePayList. They
 * then pick the first day where both the day's capacity and the distributor's room fit, falling
 * back to the plan's last day. IsPayToday checks one amount against what the grant logs show as
 * paid by WeChat today.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.DAL;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// GetModelList and Add, called without qualifier below, come from the base class, since this
    /// class is not partial.
    /// </summary>
    public class DistributionCommissionQueueBll : DistributionCommissionQueue
    {
        #region 属性
        /// <summary>
        /// 数据库名
        /// </summary>
        private string _dbName;
        #region 数据层
        /// <summary>
        /// 队列数据
        /// </summary>
        private DAL.DistributionCommissionQueue queueDal;

        /// <summary>
        /// 佣金发放记录
        /// </summary>
        private DistributionCommissionGrantLogBll grantLogBll;

        /// <summary>
        /// 分销余额
        /// </summary>
        private DistributionBalanceBll balanceBll;
        #endregion
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public DistributionCommissionQueueBll()
        {
            // The parameterless form stores an empty name, which the grant-log BLL created in
            // SetPrePaymentTime and IsPayToday then receives.
            _dbName = "";

            queueDal = new DAL.DistributionCommissionQueue();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DistributionCommissionQueueBll(string dbName)
        {
            _dbName = dbName;

            // The queue DAL is created without the name, as in the parameterless constructor.
            queueDal = new DAL.DistributionCommissionQueue();
        }

        #region 自定义方法
        #region 设置预支付时间  --SetPrePaymentTime
        /// <summary>
        /// 设置预支付时间
        /// </summary>
        /// <param name="list">待发放佣金列表</param>
        /// <param name="affId">客户ID</param>
        /// <returns>是否成功</returns>
        public bool SetPrePaymentTime(List<View_DistributionOrderByMember> list, Guid affId)
        {
            try
            {
                balanceBll = new DistributionBalanceBll();
                grantLogBll = new DistributionCommissionGrantLogBll(_dbName);
                DistributionPayModel payModel = new DistributionPayModel();

                #region 参数设置
                decimal distributionUserMin = Transform.TransDecimal(ConfigHelper.GetConfig("utility", "DistributionSetting", "DistributionUserMin"));
                decimal distributionUserMax = Transform.TransDecimal(ConfigHelper.GetConfig("utility", "DistributionSetting", "DistributionUserMax"));
                decimal distributionAccountMax = Transform.TransDecimal(ConfigHelper.GetConfig("utility", "DistributionSetting", "DistributionAccountMax"));
                #endregion

                // Only a starting value; it is recomputed for each day tried below.
                decimal distributionAccountMaxNow = distributionUserMax;

                #region 获取队列信息
                // Queue rows dated today or later that are not in state 4; today is formatted as
                // yyyyMMdd for the filter string.
                List<Model.DistributionCommissionQueue> queueList = GetModelList(string.Format("PrePaymentTime>='{0}' and State!=4",
                    DateTime.Now.ToString("yyyyMMdd")));
                #endregion

                #region 获取已支付金额
                // The sum of money on released logs paid by WeChat enterprise payment in state 已发放
                // and created after today's midnight.
                decimal payedAmount = grantLogBll.GetModelList(string.Format("CreateTime>'{1}' and PaymentType='{3}' and State='{2}' and Release=1",
                    affId, DateTime.Now.Date, (int)DistributionPayState.已发放, (int)DistributionPaymentType.微信企业付款)).Sum(t => t.Money);
                #endregion

                // Builds one entry per candidate day starting now, each with a PreDate and an
                // AmmountCan that is compared with and reduced by assigned amounts.
                List<DistributionPayModel> payList = payModel.GetPrePayList(DateTime.Now, queueList, distributionAccountMax, payedAmount);
                // Only the items in list change: each gets PrePaymentTime or
                // DistributionPayRemark. Nothing is written to the database, and true is returned
                // unless an exception occurs. With an empty plan, no item is touched.
                foreach (var model in list)
                {
                    for (int i = 0; i < payList.Count; i++)
                    {
                        // The bounds are checked on the first day tried, so an out-of-range amount
                        // gets only a remark and no date.
                        if (model.DistributorAmount > distributionUserMax)//佣金超出上限
                        {
                            model.DistributionPayRemark = string.Format("微信发放单笔佣金不可超过{0}元", distributionUserMax);
                            break;
                        }
                        else if (model.DistributorAmount < distributionUserMin)//佣金低于下限
                        {
                            model.DistributionPayRemark = string.Format("微信发放单笔佣金不可小于{0}元", distributionUserMin);
                            break;
                        }
                        else if (i == payList.Count - 1)
                        {
                            // The plan's last day takes the item without any capacity check, and
                            // this amount is not added to the in-memory queue.
                            model.PrePaymentTime = payList[payList.Count - 1].PreDate;
                        }
                        else
                        {
                            // The distributor's room on a day is the daily maximum minus what is
                            // already queued for them on that date. Example: a maximum of 200 with
                            // 150 queued leaves 50, so an 80 item moves to a later day even if the
                            // day's capacity is larger. The match needs PreDate to have no time
                            // part, since it is compared with PrePaymentTime.Date.
                            distributionAccountMaxNow = distributionUserMax - queueList.Where(t => t.DistributorId == model.DistributorId && t.PrePaymentTime.Date == payList[i].PreDate).Sum(t => t.Amount);//查询该天是否还可支付
                            if (model.DistributorAmount <= payList[i].AmmountCan && model.DistributorAmount <= distributionAccountMaxNow)//今日还可支付佣金
                            {
                                model.PrePaymentTime = payList[i].PreDate;

                                //更新预支付队列
                                Model.DistributionCommissionQueue queueModel = new Model.DistributionCommissionQueue
                                {
                                    DistributorId = model.DistributorId,
                                    PrePaymentTime = model.PrePaymentTime,
                                    Amount = model.DistributorAmount
                                };
                                // The in-memory list grows and the day's capacity shrinks here. Later items in the same call
                                // then count this amount against the same day and distributor.
                                queueList.Add(queueModel);
                                payList[i].AmmountCan -= model.DistributorAmount;
                                break;
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // The exception is logged and false is returned; items processed before it keep
                // the values already set.
                return false;
            }
        }
        #endregion

        #region 更新队列  --UpdateQueue
        /// <summary>
        /// 更新队列
        /// </summary>
        /// <returns></returns>
        public bool UpdateQueue(Model.DistributionCommissionGrantLog grantLog)
        {
            try
            {
                DistributionPayModel payModel = new DistributionPayModel();
                #region 参数设置
                decimal distributionUserMax = Transform.TransDecimal(ConfigHelper.GetConfig("utility", "DistributionSetting", "DistributionUserMax"));
                decimal distributionAccountMax = Transform.TransDecimal(ConfigHelper.GetConfig("utility", "DistributionSetting", "DistributionAccountMax"));
                #endregion
                decimal distributionAccountMaxNow = distributionUserMax;

                #region 查询队列并转化为支付计划
                // The same queue read as in SetPrePaymentTime, but the plan is built with the
                // account maximum itself as the fourth argument instead of today's paid sum.
                List<Model.DistributionCommissionQueue> queueList = GetModelList(string.Format("PrePaymentTime>='{0}' and State!=4", DateTime.Now.ToString("yyyyMMdd")));
                List<DistributionPayModel> payList = payModel.GetPrePayList(DateTime.Now, queueList, distributionAccountMax, distributionAccountMax);

                // The new row copies the grant log's keys, level, amount and creator, starts as
                // 未发放 and gets a fresh random id; only PrePaymentTime is decided by the loop.
                Model.DistributionCommissionQueue queueModel = new Model.DistributionCommissionQueue()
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
                    State = (int)DistributionQueueState.未发放,
                    Release = true,
                    Remark = "",
                    Creater = grantLog.Creater,
                    CreateTime = DateTime.Now
                };

                for (int i = 0; i < payList.Count; i++)
                {
                    // Reset for each day; the last-day branch does not use it.
                    distributionAccountMaxNow = distributionUserMax;//查询该天是否还可支付

                    // No per-payment bounds are checked here. The last day again takes the row
                    // without a check, and with an empty plan PrePaymentTime keeps its default
                    // value.
                    if (i == payList.Count - 1)
                    {
                        queueModel.PrePaymentTime = payList[payList.Count - 1].PreDate;
                    }
                    else
                    {
                        distributionAccountMaxNow = distributionUserMax - queueList.Where(t => t.DistributorId == queueModel.DistributorId && t.PrePaymentTime.Date == payList[i].PreDate).Sum(t => t.Amount);//查询该天是否还可支付
                        // Both the distributor's room on that day and the day's capacity must
                        // cover the amount; the capacity is not reduced, since only one row is
                        // placed.
                        if (queueModel.Amount <= distributionAccountMaxNow && queueModel.Amount <= payList[i].AmmountCan)//今日还可支付佣金
                        {
                            queueModel.PrePaymentTime = payList[i].PreDate;
                            break;
                        }
                    }
                }
                #endregion

                // Returns what Add reports; the grant log passed in is not changed.
                return Add(queueModel);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        #endregion

        #region 校验今日支付金额是否超出  --IsPayToday
        /// <summary>
        /// 校验今日支付金额是否超出
        /// </summary>
        /// <returns></returns>
        public bool IsPayToday(Guid affId, long distributiorId,decimal distributorAmount)
        {
            try
            {
                balanceBll = new DistributionBalanceBll();
                grantLogBll = new DistributionCommissionGrantLogBll(_dbName);
                #region 参数设置
                decimal distributionUserMax = Transform.TransDecimal(ConfigHelper.GetConfig("utility", "DistributionSetting", "DistributionUserMax"));
                decimal distributionAccountMax = Transform.TransDecimal(ConfigHelper.GetConfig("utility", "DistributionSetting", "DistributionAccountMax"));
                #endregion

                // Logs of released WeChat enterprise payments in state 已发放, created strictly
                // between today's midnight and tomorrow's midnight.
                List<Model.DistributionCommissionGrantLog> grantLogList = grantLogBll.GetModelList(string.Format("(CreateTime>'{1}' and CreateTime<'{2}') and PaymentType='{3}' and State='{4}' and Release=1",
                    affId, DateTime.Now.Date, DateTime.Now.Date.AddDays(1), (int)DistributionPaymentType.微信企业付款, (int)DistributionPayState.已发放));//查询今日已支付
                // The same list gives both totals: this distributor's paid sum and the sum over
                // all of the logs.
                decimal distributorMoney = grantLogList.Where(t => t.DistributorId == distributiorId).Sum(t => t.Money);//个人已支付
                decimal todayMoney = grantLogList.Sum(t => t.Money);//企业已支付

                // Both limits must hold, each counting the new amount. Example: with a
                // per-distributor maximum of 200, 150 already paid and an amount of 60, the total
                // is 210, so the result is false; the grant method then marks the payment with
                // state 4.
                if (distributorAmount + distributorMoney <= distributionUserMax
                    && distributorAmount + todayMoney <= distributionAccountMax)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            // Reached when a limit is exceeded or an exception was handled, so errors also read as
            // over the limit.
            return false;
        }
        #endregion
        #endregion
    }
}
