/*
 * Pays one distributor's share of a commission grant and records the result.
 * UpdateDistributionOrderState picks the first- or second-level amount by matching distributorId
 * against SalesOneId. It then checks the configured per-payment bounds and the manufacturer's
 * balance. For WeChat payouts it either defers to the queue when
 * DistributionCommissionQueueBll.IsPayToday refuses the amount, or queries and then calls the
 * WeChat enterprise transfer through DistributionCommissionGrantBll. The resulting state is saved
 * as a new log row with its own bill number, in one DAL call that also receives the queue model.
 * The helper BLLs are created inside the method, so only _dbName and grantLogDal come from
 * construction.
 */
using System;
using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// 分销佣金发放日志表BLL
    /// </summary>
    public class DistributionCommissionGrantLogBll : DistributionCommissionGrantLog
    {
        #region 属性
        /// <summary>
        /// 数据库名
        /// </summary>
        private string _dbName;

        #region 数据层
        /// <summary>
        /// 佣金发放数据
        /// </summary>
        private DistributionCommissionGrantLogDal grantLogDal;

        /// <summary>
        /// 微信企业付款
        /// </summary>
        private DistributionCommissionGrantBll grantBll;

        /// <summary>
        /// 公司服务
        /// </summary>
        private CompanyData companyDataBll;

        /// <summary>
        /// 分销关系表逻辑层
        /// </summary>
        DistributionMemberBll distributionMemberBll;

        /// <summary>
        /// 分销余额表逻辑层
        /// </summary>
        DistributionBalanceBll distributionBalanceBll;
        #endregion
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public DistributionCommissionGrantLogBll()
        {
            // The parameterless form keeps an empty name, which the helper BLLs built later in
            // UpdateDistributionOrderState then receive.
            this._dbName = "";

            grantLogDal = new DistributionCommissionGrantLogDal();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DistributionCommissionGrantLogBll(string dbName)
            : base(dbName)
        {
            // The name is kept here as well as passed to the base, because
            // UpdateDistributionOrderState hands it to the helper BLLs it creates.
            this._dbName = dbName;

            grantLogDal = new DistributionCommissionGrantLogDal(_dbName);
        }

        #region 自定义方法
        #region 发放佣金  --UpdateDistributionOrderState
        /// <summary>
        /// 发放佣金 并生成相关单据
        /// </summary>
        /// <param name="item">佣金发放记录</param>
        /// <param name="distributorId">分销员ID</param>
        /// <param name="grantType">发放方式</param>
        /// <param name="operater">操作人</param>
        /// <returns>是否成功</returns>
        public ReturnData UpdateDistributionOrderState(Model.DistributionCommissionGrant item, long distributorId, int grantType, string operater="")
        {
            // Filled by WxPayGetTransferInfo's out parameter; 2 and 3 are the codes branched on
            // below, and any other value leads to a new transfer.
            int status = 0;
            // Starts at 1 and is overwritten by the branches below; it becomes the log row's State
            // and, for non-offline grants, decides the returned result.
            int payState = 1;//发放状态
            string remark = "";//备注

            // The trace number is the grant id followed by a level digit, so one grant paid to
            // both levels gets two distinct numbers: grant 1234 gives 12341 for the first-level
            // distributor and 12342 for the second. Any distributorId other than SalesOneId is
            // treated as second level.
            string paymentNo = string.Format("{0}{1}", item.Id, item.SalesOneId == distributorId ? 1 : 2);//交易号
            // The same level rule picks the amount: SalesOneAmount only when distributorId equals
            // SalesOneId, otherwise SalesTwoAmount.
            decimal grantMoney = item.SalesOneId == distributorId ? item.SalesOneAmount : item.SalesTwoAmount;//发放金额
            string desc = "订货帮分销奖励";//描述

            string openId = "";//分销员openId
            // Starts as a failure; the balance branch and the catch return it with only the
            // message changed.
            ReturnData result = new ReturnData() { Result = false, Message = "发放失败" };
            // Filled only in the WeChat branch, but passed to the DAL in every case that reaches
            // the save.
            Model.DistributionCommissionQueue queueModel = new Model.DistributionCommissionQueue();//队列

            #region 佣金表产生单据
            // The number it produces is used in the log built below, and its setting is updated
            // right after that.
            BillNoFormulateBll billNo = new BillNoFormulateBll(_dbName);
            #endregion

            grantBll = new DistributionCommissionGrantBll(_dbName);
            companyDataBll = new CompanyData(_dbName);
            distributionMemberBll = new DistributionMemberBll(_dbName);
            // Unlike the other helpers, the balance BLL is built with its parameterless
            // constructor.
            distributionBalanceBll = new DistributionBalanceBll();
            try
            {
                #region 参数设置
                // Per-payment bounds are read from configuration and converted with
                // Transform.TransDecimal; they are applied only when grantType is 2.
                decimal distributionUserMin = Transform.TransDecimal(ConfigHelper.GetConfig("utility", "DistributionSetting", "DistributionUserMin"));
                decimal distributionUserMax = Transform.TransDecimal(ConfigHelper.GetConfig("utility", "DistributionSetting", "DistributionUserMax"));
                #endregion

                // The balance row is looked up by putting the grant's ManufacturersId in the
                // CustomerId column; a missing row counts as insufficient balance below.
                Model.DistributionBalance balanceModel = distributionBalanceBll.GetModel(string.Format("CustomerId='{0}'", item.ManufacturersId));
                // distributorModel is dereferenced right away, so a lookup that yields null ends
                // in the catch with the exception message.
                Model.DistributionMember distributorModel = distributionMemberBll.GetModel(distributorId);
                Guid mId = distributorModel.ManufacturersId;
                Guid affId = distributorModel.QuarazoDataId;

                #region 逻辑判定
                // Only the first matching branch applies. Offline grants (type 1) skip the bound
                // and balance checks and take state 2. Type 2 amounts outside the bounds take
                // state 3 with a reason. Every other case must pass the balance check before the
                // WeChat path. Example with min 1 and max 200: type 2 with 0.5 gets state 3, while
                // 150 goes on to the balance check.
                if (grantType == 1)//确认发放之前
                {
                    payState = 2;
                }
                else if (grantType == 2 && grantMoney < distributionUserMin)//确认发放之后
                {
                    payState = 3;
                    remark = string.Format("微信发放单笔佣金不可小于{0}元", distributionUserMin);
                }
                else if (grantType == 2 && grantMoney > distributionUserMax)//确认发放之后
                {
                    payState = 3;
                    remark = string.Format("微信发放单笔佣金不可超过{0}元", distributionUserMax);
                }
                else if (balanceModel == null || balanceModel.SurplusAmount < grantMoney)
                {
                    // Returns before any log is written, so a short balance leaves no record.
                    result.Result = false;
                    result.Message = "可用余额不足，请充值";
                    return result;
                }
                else//品牌公司分销微信发放
                {
                    #region 微信支付参数
                    DistributionCommissionQueueBll qBll = new DistributionCommissionQueueBll();
                    string APPID = ConfigHelper.GetConfig("utility", "WeixPlay", "APPID");
                    string MCHID = ConfigHelper.GetConfig("utility", "WeixPlay", "MCHID");
                    string KEY = ConfigHelper.GetConfig("utility", "WeixPlay", "KEY");
                    // The company name, when found, replaces the default description sent with the
                    // transfer.
                    Model.CompanyData companyDataModel = companyDataBll.GetModel(string.Format("[ManufacturersId]='{0}'", item.ManufacturersId));
                    if (companyDataModel != null)
                    {
                        desc = string.Format("{0}分销奖励", companyDataModel.Name);
                    }

                    openId = distributorModel.WXOpenId;
                    queueModel.APPID = APPID;
                    queueModel.MCHID = MCHID;
                    queueModel.WxKey = KEY;
                    queueModel.TraceNo = paymentNo;
                    queueModel.WxDescription = desc;
                    queueModel.DistributorOpenId = openId;
                    queueModel.Amount = grantMoney;
                    #endregion

                    // When today's per-distributor or total WeChat payouts would be exceeded, the
                    // grant is only logged with state 4 and no transfer is attempted.
                    if (!qBll.IsPayToday(item.ManufacturersId,distributorId,grantMoney)) //是否超出队列放行金额
                    {
                        payState = 4;
                    }
                    else
                    {
                        ReturnData payResult = new ReturnData();
                        //微信企业付款接口F0005
                        payResult = grantBll.WxPayGetTransferInfo(APPID, MCHID, KEY, paymentNo, out status);
                        if (payResult.Result)
                        {
                            payState = (int)Model.Enum.DistributionPayState.已发放;
                        }
                        else if (status == 2)//订单已存在	 查询订单状态
                        {
                            payState = (int)Model.Enum.DistributionPayState.预支付;
                        }
                        else if (status == 3)//微信支付参数为空 提示检查配置
                        {
                            payState = (int)Model.Enum.DistributionPayState.不允许发放;
                            remark = "系统配置有误";
                        }
                        else
                        {
                            // A new transfer is sent with the same trace number only when the
                            // query neither succeeds nor returns status 2 or 3.
                            payResult = grantBll.WxPayTransfers(APPID, MCHID, KEY, grantMoney, paymentNo, openId, desc);
                            if (payResult.Result)
                            {
                                payState = (int)Model.Enum.DistributionPayState.已发放;
                            }
                            else
                            {
                                payState = (int)Model.Enum.DistributionPayState.不允许发放;
                                // The failure reason is WeChat's err_code_des taken from the
                                // response object; when that is empty, the ReturnData message is
                                // used instead.
                                remark = ((WxPayAPI.WxPayData)payResult.ReturnObj).GetValue("err_code_des").ToString();
                                if (remark == "")
                                {
                                    remark = payResult.Message;
                                }
                            }
                        }
                    }
                }
                #endregion

                // The log's PaymentNo is a fresh bill number of type 分销发放, separate from the
                // WeChat trace number; State carries payState and PaymentType carries the grant
                // type.
                Model.DistributionCommissionGrantLog grantLog = new Model.DistributionCommissionGrantLog()
                {
                    Id = GetRandomId.CreateModelId(),
                    ManufacturersId = item.ManufacturersId,
                    CustomerId = item.CustomerId,
                    OrderId = item.OrderId,
                    CommissionGrantId = item.Id,
                    PaymentNo = billNo.GetNoFunc(item.ManufacturersId, Model.Enum.BillType.分销发放),
                    DistributorId = distributorId,
                    DistributorLevel = item.SalesOneId == distributorId ? 1 : 2,//一级分销或二级
                    Money = grantMoney,
                    PaymentType = grantType,
                    IsTiming = false,
                    State = payState,
                    IsReceived = false,
                    Remark = remark,
                    Release = true,
                    Creater = operater,
                    CreateTime = DateTime.Now,
                    UpdateTime = DateTime.Now
                };
                // Called after GetNoFunc has produced the number used in the log.
                billNo.UpdateSetting(item.ManufacturersId, Model.Enum.BillType.分销发放);

                //更新佣金表状态，添加记录
                if (grantType == 1)
                {
                    // For offline grants the result is whatever the DAL save returns. The
                    // distributor notice is sent only when the save succeeds, carrying the rounded
                    // amount, 线下发放, the current time and the order number.
                    result.Result = grantLogDal.UpdateDistributionOrderState(item, grantLog, queueModel);
                    result.Message = "发放成功";

                    if (result.Result)
                    {
                        WXTemplateBll tempService = new WXTemplateBll(_dbName);

                        tempService.DistributionSendTemplateMsg_Cu(distributorModel.ManufacturersId, distributorModel.QuarazoDataId, distributorModel.CustomerId
                            , Model.Enum.WXTemplateMsgType.分销提现成功通知, new string[] { Transform.DecimalRoundToString(grantMoney), "线下发放", Transform.TimeToString(DateTime.Now, Model.Enum.TimeTransCategory.DateTimeChinese), item.OrderNo });
                    }
                    return result;
                }
                else
                {
                    bool queReslut = false;
                    // For non-offline grants, success means state 2 or 4; an out-of-range amount
                    // or a failed transfer gives false.
                    result.Result = (payState == 2 || payState == 4);
                    // The save runs whatever payState is, and its outcome is kept in queReslut for
                    // the message below.
                    if (!(queReslut = grantLogDal.UpdateDistributionOrderState(item, grantLog, queueModel)))
                    {
                        //提示人员手动把该笔佣金转入分销帐户或到下个日期重新发放
                        string.Format("微信发放结果：{0},\r\n佣金表ID:{1},{2}级分销员,交易号:{3},金额:{4},OpenId:{5},付款备注:{6}",
                            (Model.Enum.DistributionPayState)payState,
                            item.Id,
                            item.SalesOneId == distributorId ? "一" : "二",
                            paymentNo,
                            grantMoney,
                            openId,
                            desc);
                    }
                    if (result.Result)
                    {
                        // A pay state that counts as success still fails when the save did not go
                        // through, so the caller is told to grant again.
                        if (queReslut == false)
                        {
                            result.Result = false;
                            result.Message = "发放失败，请重新发放";
                        }
                        else
                        {
                            result.Message = "发放成功";
                        }
                    }
                    else
                    {
                        // remark holds the bound or WeChat reason; for example, amount 0.5 with
                        // minimum 1 returns 微信发放单笔佣金不可小于1元.
                        result.Message = remark;
                    }
                    return result;
                }
            }
            catch (Exception ex)
            {
                // The exception goes to ExceptionHandler and its message is returned with Result
                // still false.
                ExceptionHandler.HandleException(ex);
                result.Message = ex.Message;
                return result;
            }
        }
        #endregion
        #endregion
    }
}
