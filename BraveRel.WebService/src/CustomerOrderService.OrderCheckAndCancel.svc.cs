/*
 * Implements the customer-order service operations that move an order through approval, financial
 * audit and their reversal, cancel or void an order, pre-check products to add, query an unloading
 * charge and fetch logistics tracking. The state-changing operations check an operator permission
 * code, change order state through OrderDataBll.Update or CancelOrder, and go on to logging,
 * fund-flow, stock and notification work only when that call reports success. Results go back as a
 * ReturnData object serialized to JSON. Most operations catch exceptions and pass them to
 * ExceptionHandler instead of rethrowing, so callers receive the JSON built up to the failure. The
 * private helpers write OrderRecord rows holding order line prices and quantities, and
 * OrderRecordOriginal is called after an approval.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Data;
using System.Net;

using Newtonsoft.Json;

using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.Comm;

using BraveRel.BLL;
using BraveRel.BLL.OpenBLL;

namespace BraveRel.WebService
{
    /// <summary>
    /// 顾客订单服务
    /// </summary>
    public partial class CustomerOrderService : ICustomerOrder
    {
        #region 订单核准或审核

        /// <summary>
        /// 订单核准或审核
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <param name="manufacturersId">厂商Id</param>
        /// <param name="checkState">订单核准还是审核状态——1为核准，2为审核</param>
        /// <param name="isDeposit">预存款（true:除审核外使用预存款整单支付，false:整单支付）</param>
        /// <param name="sysUserId">管理员Id</param>
        /// <param name="UserType">类型</param>
        /// <returns>返回结果</returns>
        string ICustomerOrder.OrderCheck(string dbeky, string orderId, string manufacturersId, int checkState, bool isDeposit, string sysUserId, int UserType)
        {
            // All four BLL objects share the database key. They are created before the try block,
            // so an exception from one of these constructors is not handled by the catch below.
            var returnData = new ReturnData();
            SMSBll smsBll = new SMSBll(dbeky);
            BillNoticeBll billNoticeBll = new BillNoticeBll(dbeky);
            OrderDataBll orderDataBll = new OrderDataBll(dbeky);
            WXTemplateBll wXTemplateBll = new WXTemplateBll(dbeky);
            try
            {
                // OrderRecordFlag picks the branch taken after a successful update. True means
                // approval: snapshot records, approval notices, the ERP push and auto delivery.
                // False means financial audit: fund flow, custom-spec supplement and finance
                // notices. For a checkState outside 1 and 2, no update runs.
                bool OrderRecordFlag = true;
                if (checkState == 1)
                {
                    #region 订单核准

                    // Approval needs permission code 10102. The update sets OrderState to 2 only
                    // on the row that is released (Release=1), belongs to the given manufacturer
                    // and has the given id. A wrong manufacturer id therefore makes the filter
                    // match no row.
                    if (new Account().isCheckPower(dbeky, sysUserId, 10102))
                    {
                        returnData.Result = orderDataBll.Update(string.Format("[OrderState]={0}", 2), string.Format(" Release=1 and ManufacturersId ='{0}' AND [Id]={1}", Transform.TransGuid(manufacturersId), Transform.TransInt64(orderId)));
                        OrderRecordFlag = true;
                    }
                    else
                    {
                        // Without the permission only Message is set. Result is not assigned here.
                        returnData.Message = "没有该操作权限";
                    }
                    #endregion
                }

                if (checkState == 2)
                {
                    #region 财务审核

                    // Financial audit needs permission code 10104 and sets OrderState to 3 under
                    // the same Release, manufacturer and id filter. Clearing OrderRecordFlag sends
                    // the code into the audit branch below.
                    if (new Account().isCheckPower(dbeky, sysUserId, 10104))
                    {
                        returnData.Result = orderDataBll.Update(string.Format("[OrderState]={0}", 3), string.Format(" Release=1 and ManufacturersId ='{0}' AND [Id]={1}", Transform.TransGuid(manufacturersId), Transform.TransInt64(orderId)));
                        OrderRecordFlag = false;
                    }
                    else
                    {
                        returnData.Message = "没有该操作权限";
                    }
                    #endregion
                }

                // Everything below runs only after a successful state update. If any later step
                // throws, the catch logs it, but the state change is already stored and the
                // returned JSON still carries Result true.
                if (returnData.Result)
                {
                    #region 发送短信 消息
                    // The order and its customer are re-read from the database after the update.
                    // The customer can be null; most follow-up steps below check for that, but the
                    // fund-flow call does not need it.
                    var order = new OrderDataBll(dbeky).GetModel(Transform.TransInt64(orderId));
                    var customer = new CustomerDataBll(dbeky).GetModel(order.CustomerId);
                    // sysUserId must parse as a Guid here. Otherwise Guid.Parse throws after the
                    // update has succeeded, and Message is not yet set to the success text.
                    string orderOpAccount = new SystemService().GetAccount(dbeky, Guid.Parse(sysUserId), UserType);//订单操作人登录账号
                    returnData.Message = "审核成功";
                    // On the audit side, a transaction number is built from a new Guid in N format
                    // (32 hex digits) followed by the order id, so order 123 gives 32 hex
                    // characters then "123". It is handed to the fund-flow service, which
                    // registers the order receivable.
                    if (OrderRecordFlag)
                    {
                        decimal unloadingCharge = 0;
                        // OrderUpdateCalc recalculates the approved order and returns an unloading
                        // charge, which the success text reports as deducted from prepaid deposit;
                        // isDeposit is passed through. The order object was read before this call,
                        // so the text uses the earlier NewSumPrice. With NewSumPrice 1000 and an
                        // unloading charge of 50, the message reports a total of 950 and a
                        // deduction of 50.
                        orderDataBll.OrderUpdateCalc(order.Id, Guid.Parse(sysUserId), orderOpAccount, out unloadingCharge, isDeposit);
                        if (unloadingCharge > 0)
                        {
                            returnData.Message = string.Format("审核成功，总价依据门店定价模式修正为{0},预存款扣除{1}", order.NewSumPrice - unloadingCharge, unloadingCharge);
                        }
                        // After approval, a baseline of the non-gift order lines is written as
                        // Original records; see OrderRecordOriginal for the once-per-order rule.
                        OrderRecordOriginal(dbeky, order, orderOpAccount);
                    }
                    else
                    {
                        //统一交易流水号
                        string payID = Guid.NewGuid().ToString("N") + order.Id.ToString();
                        //669656-CS-订单财务审核-登记订单应收账款
                        new FundFlowService().UpdateOrderReceivedPaymentFlow(dbeky, order.Id, Guid.Parse(sysUserId), orderOpAccount, payID);


                        // The custom-spec supplement runs only when three conditions hold: the
                        // customer was found, the customer's manufacturer has non-standard feature
                        // 327, and the order is IsCustomSpec. The same three conditions guard
                        // deletion of custom-spec stock-in data in the cancel paths.
                        if (customer != null && new AccountBll().NonStandardCheckPower(customer.ManufacturersId, 327))
                        {
                            if (order.IsCustomSpec)
                            {
                                //财务审核，将定制商品差价填充到订单补充定制项分期订单中
                                processC5OrderCustomSpecSupp(dbeky, manufacturersId, sysUserId, orderOpAccount, order.Id);
                            }
                        }
                    }
                    #region 订单操作日志入库
                    // The operation log is written only when the customer exists. Its type is
                    // Approve or Check, and the note text tells the two paths apart.
                    if (customer != null)
                    {
                        string flag = OrderRecordFlag ? "App操作订单审核" : "App操作财务审核";
                        //订单操作日志入库
                        string ApiRequestUrl = HttpContext.Current.Request.RawUrl.ToString();
                        // HttpContext.Current supplies the raw request URL for the log. Under WCF
                        // it is available only when ASP.NET compatibility is enabled; otherwise
                        // reading it throws, and the catch skips every notification that follows.
                        new BillOperationLogBll(dbeky).AddBillOperationLog(Guid.Parse(manufacturersId), order.CustomerId, order.Id, BillType.CustomerOrder, OrderRecordFlag ? BillOpType.Approve : BillOpType.Check, "CustomerOrderService", orderOpAccount, ApiRequestUrl, flag);
                    }
                    #endregion

                    if (customer != null)
                    {
                        if (OrderRecordFlag)
                        {

                            // The {LevelName} placeholder takes the customer's level name and is
                            // used by every approval template below; the audit branch passes null
                            // instead.
                            Dictionary<string, string> tempVar = new Dictionary<string, string>();
                            tempVar.Add("{LevelName}", customer.LevelName);


                            #region 给客户手机发送短信
                            // Approval notices go out in this order: SMS to the customer, a client
                            // message-centre notice, SMS to staff, a staff notice, then WeChat
                            // template messages to customer and staff. Each call uses the
                            // customer's ManufacturersId and ParentId. A throw in any of them also
                            // skips the ERP push and auto delivery further down.
                            smsBll.OrderSendSMS(customer.ManufacturersId, customer.ParentId, "SMSToCustomerAfterOrderCheck", order, tempVar);
                            #endregion

                            #region 写信息到客户端消息中心
                            billNoticeBll.OrderAddNotice(customer.ManufacturersId, customer.ParentId, Transform.TransGuid(sysUserId), "SMSToCustomerAfterOrderCheck", order, tempVar);
                            #endregion


                            #region 给职员手机发送短信
                            smsBll.OrderSendSMS_C(customer.ManufacturersId, customer.ParentId, "SMSToOneCheckOrder", order, tempVar);
                            #endregion

                            #region 给职员写信息中心信息
                            billNoticeBll.OrderAddNotice_C(customer.ManufacturersId, customer.ParentId, customer.Id, "SMSToOneCheckOrder", order, tempVar);
                            #endregion

                            #region 推送微信模板消息
                            wXTemplateBll.OrderSendTemplateMsg_Cu(customer.ManufacturersId, customer.ParentId, order, WXTemplateMsgType.O_HaveApply);
                            wXTemplateBll.OrderSendTemplateMsg_Staff(customer.ManufacturersId, customer.ParentId, order, WXTemplateMsgType.O_CustomerApply);

                            #region 指定企业操作：订单审核后，ERP自动生成按价格汇总出货单，获取订单ID=Entid返回ERP系统
                            // The ERP push runs only when the order's manufacturer equals the
                            // manufacturer id configured under the utility settings. The database
                            // name, credentials, service URLs and method name all come from the
                            // same config section.
                            Guid zalreRelManuId = Transform.TransGuid(ConfigHelper.GetConfig("utility", "ZalreRelApi", "ManuId"));
                            //当前订单的企业对象等于指定门店对象时
                            if (zalreRelManuId == order.ManufacturersId)
                            {
                                string lzDBName = ConfigHelper.GetConfig("utility", "ZalreRelApi", "DBName");
                                string userName = ConfigHelper.GetConfig("utility", "ZalreRelApi", "ApiUserName");
                                string userPassWord = ConfigHelper.GetConfig("utility", "ZalreRelApi", "ApiUserPassWord");
                                string apiUrl_wsdl = ConfigHelper.GetConfig("utility", "ZalreRelApi", "ApiUrl_InsertOrder_wsdl");
                                string apiUrl = ConfigHelper.GetConfig("utility", "ZalreRelApi", "ApiUrl_InsertOrder");
                                string apiMethodName = ConfigHelper.GetConfig("utility", "ZalreRelApi", "ApiUrl_InsertOrder_MethodName");

                                // This BLL is built with the configured database name, not with
                                // the service's dbeky.
                                new ZalreRelBll(lzDBName).LZOrderToErp(zalreRelManuId, order.Id, apiUrl, apiUrl_wsdl, apiMethodName, userName, userPassWord);
                            }
                            #endregion
                            #endregion

                            #region 订单审核后，自动出库

                            // Automatic delivery after approval depends on non-standard feature 16
                            // of the customer's manufacturer and runs last in the approval branch.
                            if (new AccountBll().NonStandardCheckPower(customer.ManufacturersId, 16))
                            {
                                orderDataBll.OrderCheckDeliver(customer.ManufacturersId, order, orderOpAccount);
                            }

                            #endregion
                        }
                        else
                        {
                            #region 给客户手机发送短信
                            // Audit notices use the finance templates and pass no template
                            // variables. The audit path has no ERP push and no auto delivery.
                            smsBll.OrderSendSMS(customer.ManufacturersId, customer.ParentId, "SMSToCustomerFinanceOrderCheck", order, null);
                            #endregion

                            #region 写信息到客户端消息中心
                            billNoticeBll.OrderAddNotice(customer.ManufacturersId, customer.ParentId, Transform.TransGuid(sysUserId), "SMSToCustomerFinanceOrderCheck", order, null);
                            #endregion

                            #region 给职员手机发送短信
                            smsBll.OrderSendSMS_C(customer.ManufacturersId, customer.ParentId, "SMSToOneFinanceOrder", order, null);
                            #endregion

                            #region 给职员写信息中心信息
                            billNoticeBll.OrderAddNotice_C(customer.ManufacturersId, customer.ParentId, customer.Id, "SMSToOneFinanceOrder", order, null);
                            #endregion

                            #region 推送微信模板消息
                            wXTemplateBll.OrderSendTemplateMsg_Cu(customer.ManufacturersId, customer.ParentId, order, WXTemplateMsgType.O_FinancialAudit);
                            wXTemplateBll.OrderSendTemplateMsg_Staff(customer.ManufacturersId, customer.ParentId, order, WXTemplateMsgType.O_ALLPendingReview);
                            #endregion
                        }
                    }

                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed; the JSON reflects whatever Result and
                // Message held when the failure happened.
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(returnData);
        }
        #endregion


        #region 订单核准/审核的撤销操作
        /// <summary>
        /// 订单核准的撤销操作
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <param name="manufacturersId">厂商Id</param>
        /// <param name="checkState">订单核准还是审核状态——1为核准，2为审核</param>
        /// <param name="sysUserId">管理员Id</param>
        /// <param name="userType"></param>
        /// <returns>返回结果</returns>
        string ICustomerOrder.OrderCheckCancel(string dbeky, string orderId, string manufacturersId, int checkState, string sysUserId, int userType)
        {
            // The permission checks and state updates sit before the try block, so an exception
            // thrown by them goes to the caller instead of being logged.
            var returnData = new ReturnData();
            string orderOpType = String.Empty;
            // OrderRecordFlag true means an approval is being undone and false means an audit is
            // being undone. It chooses the log type, the custom-spec cleanup and the WeChat
            // message type below.
            bool OrderRecordFlag = true;
            // checkState names the state being undone. A value of 2 reverts an approved order to
            // state 1 and needs permission 10103. Any value other than 2 or 3 runs no update.
            if (checkState == 2)
            {
                if (new Account().isCheckPower(dbeky, sysUserId, 10103))
                {
                    #region SAAS2.0财务撤销->值区分
                    orderOpType = "App操作撤销订单审核";
                    returnData.Result = new OrderDataBll(dbeky).Update(string.Format("[OrderState]={0}", 1), string.Format(" Release=1 and ManufacturersId ='{0}' AND [Id]={1}", Transform.TransGuid(manufacturersId), Transform.TransInt64(orderId)));
                    #endregion
                }
                else
                {
                    returnData.Message = "没有该操作权限";
                }
            }
            // A value of 3 reverts an audited order to state 2 and needs permission 10105, using
            // the same Release, manufacturer and id filter as OrderCheck.
            if (checkState == 3)
            {
                if (new Account().isCheckPower(dbeky, sysUserId, 10105))
                {
                    OrderRecordFlag = false;
                    #region SAAS2.0财务撤销->值区分
                    orderOpType = "App操作撤销财务审核";
                    returnData.Result = new OrderDataBll(dbeky).Update(string.Format("[OrderState]={0}", 2), string.Format(" Release=1 and ManufacturersId ='{0}' AND [Id]={1}", Transform.TransGuid(manufacturersId), Transform.TransInt64(orderId)));
                    #endregion
                }
                else
                {
                    returnData.Message = "没有该操作权限";
                }
            }

            try
            {
                // Follow-up work runs only after a successful revert, and inside the try block.
                if (returnData.Result)
                {
                    var order = new OrderDataBll(dbeky).GetModel(Transform.TransInt64(orderId));
                    var customer = new CustomerDataBll(dbeky).GetModel(order.CustomerId);
                    if (order != null)
                    {
                        #region 定制-删除订单关联的定制入库记录
                        // Only an audit reversal deletes the order's custom-spec stock-in rows,
                        // and only under feature 327 with IsCustomSpec. A failed delete is logged
                        // with the order number but leaves Result true.
                        if (OrderRecordFlag == false)
                        {
                            if (customer != null)
                            {
                                if (new AccountBll().NonStandardCheckPower(customer.ManufacturersId, 327))
                                {
                                    if (order.IsCustomSpec)
                                    {
                                        if (!new StockInCustomSpecBll(dbeky).DeleteItem(order, (int)DeleteSourceType.CustomSpec, 0))
                                        {
                                            ExceptionHandler.HandleException("含定制商品订单【" + order.OrderNo + "】撤销财务审核，删除定制商品入库数据失败");
                                        }
                                    }
                                }
                            }
                        }
                        #endregion

                        string ApiRequestUrl = HttpContext.Current.Request.RawUrl.ToString();

                        #region 订单操作日志入库

                        // The logged operator account is resolved from sysUserId and userType, so
                        // both manufacturersId and sysUserId must parse as Guids here.
                        new BillOperationLogBll(dbeky).AddBillOperationLog(Guid.Parse(manufacturersId), order.CustomerId, order.Id, BillType.CustomerOrder, OrderRecordFlag ? BillOpType.ApproveCancel : BillOpType.CheckCancel, "CustomerOrderService", new SystemService().GetAccount(dbeky, Guid.Parse(sysUserId), userType), ApiRequestUrl, orderOpType);

                        #endregion

                        #region 撤销订单核准和财务审核(通知订单的客户门店职员)

                        WXTemplateBll wXTemplateBll = new WXTemplateBll(dbeky);
                        // The staff WeChat message takes the operator account's ManufacturersId as
                        // its first argument and the order's manufacturer as its second.
                        // OrderCheck passes the customer's ManufacturersId and ParentId instead.
                        wXTemplateBll.OrderSendTemplateMsg_Staff(new AccountBll().GetAccountInfo(Guid.Parse(sysUserId)).ManufacturersId, order.ManufacturersId, order, OrderRecordFlag ? WXTemplateMsgType.U_OrderApproveCancel : WXTemplateMsgType.U_OrderCheckCancel);
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }

            return JsonConvert.SerializeObject(returnData);
        }
        #endregion

        #region 搬运费用处理
        /// <summary>
        ///搬运费用处理
        /// </summary>
        /// <param name="orderId">订单编号</param>
        /// <param name="operation">操作类型(0:核准;1:审核;2:撤销核准;3:撤销审核)</param>
        ///<param name="manufacturersId">厂商ID</param>
        /// <param name="manufacturersId">厂商编号</param>
        /// <returns>返回结果</returns>
        string ICustomerOrder.IsUnloadingCharge(string dbkey, string orderId, int operation, string manufacturersId)
        {
            // Passes straight through: orderId is converted with TransInt64 and manufacturersId
            // with Guid.Parse, and the BLL result is serialized as-is. There is no try block, so a
            // malformed manufacturer id throws to the caller.
            return JsonConvert.SerializeObject(new OrderDataBll(dbkey).IsUnloadingCharge(Transform.TransInt64(orderId), operation, Guid.Parse(manufacturersId)));
        }
        #endregion


        #region 取消订单
        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <param name="manufacturersId">厂商Id</param>
        /// <param name="sysUserId">管理员Id</param>
        /// <param name="isDeposit">使用预存款</param>
        /// <param name="isSupplier">是供应商取消订单</param>
        /// <param name="userType"></param>
        /// <returns>返回结果</returns>
        //{"Message":null,"Result":true,"ReturnObj":108600000.0}
        string ICustomerOrder.CancelOrder(string dbkey, string orderId, string manufacturersId, string sysUserId, bool isDeposit, bool isSupplier, int userType)
        {
            ReturnData returnData = new ReturnData();


            // Message starts as a failure text and is replaced only on the success branches. A
            // failed CancelOrder therefore returns this text together with the decimal from the
            // BLL.
            returnData.Message = "操作失败";

            // Permission 10110 is checked only when a supplier cancels; other callers skip the
            // check. A denied supplier gets its JSON back before the try block.
            if (isSupplier)
            {
                if (!new Account().isCheckPower(dbkey, sysUserId, 10110))
                {
                    returnData.Message = "没有该操作权限";
                    return JsonConvert.SerializeObject(returnData);
                }
            }

            try
            {
                CouponRecordBll couponRecordBll = new CouponRecordBll(dbkey);
                // The order is read before CancelOrder runs, so order.OrderState below is the
                // state before cancellation. It decides whether the operation counts as a cancel
                // (below 6) or a void (exactly 6).
                var order = new OrderDataBll(dbkey).GetModel(Transform.TransInt64(orderId));
                var accountInfo = new AccountBll().GetAccountInfo(Transform.TransGuid(sysUserId));
                var customer = new CustomerDataBll(dbkey).GetModel(order.CustomerId);

                // A missing account yields Guid.Empty and an empty account name for the cancel
                // call instead of stopping it.
                Guid OpAccountid = accountInfo != null ? accountInfo.Id : Guid.Empty;
                string OpAccount_Str = accountInfo != null ? accountInfo.Account : "";
                decimal operateReturnDecimalVal = 0;
                var isReturnCoupon = false;
                // CancelOrder returns, through out parameters, a decimal that becomes ReturnObj
                // and a flag saying whether a coupon was returned. isDeposit and the trailing 1
                // are passed through unchanged.
                returnData.Result = new OrderDataBll(dbkey).CancelOrder(Transform.TransInt64(orderId), Guid.Parse(manufacturersId), isDeposit, out operateReturnDecimalVal, OpAccountid, OpAccount_Str, out isReturnCoupon, 1);

                returnData.ReturnObj = operateReturnDecimalVal;

                if (returnData.Result)
                {
                    // CheckOrderState receives only the id, so it cannot replace the order object
                    // that the branches below inspect.
                    CheckOrderState(dbkey, order.Id);

                    bool canSendMsg = true;
                    // Pre-cancel states below 6 count as a cancel. When a first-level customer
                    // cancels (isSupplier false), staff get an SMS, a notice and two WeChat
                    // messages. When a supplier cancels, the customer gets an SMS, a delayed-SMS
                    // log entry and a WeChat message.
                    if (order.OrderState < 6)
                    {
                        returnData.Message = isReturnCoupon == true ? "取消订单成功，优惠券已返还到券包" : "取消订单成功";
                        SMSBll smsBll = new SMSBll(dbkey);
                        BillNoticeBll billNoticeBll = new BillNoticeBll(dbkey);
                        WXTemplateBll wXTemplateBll = new WXTemplateBll(dbkey);
                        if (customer != null)
                        {
                            #region 400咨询订单取消(一级客户取消)
                            if (isSupplier == false)
                            {
                                Dictionary<string, string> tempVar = new Dictionary<string, string>();
                                tempVar.Add("{LevelName}", customer.LevelName);

                                #region 给职员手机发送短信
                                smsBll.OrderSendSMS_C(customer.ManufacturersId, customer.ParentId, "SMSToOneCancelOrder", order, tempVar);
                                #endregion

                                #region 给职员写信息中心信息
                                billNoticeBll.OrderAddNotice_C(customer.ManufacturersId, customer.ParentId, customer.Id, "SMSToOneCancelOrder", order, tempVar);
                                #endregion
                                #region 推送微信模板消息(一级客户取消订单同时发两个消息，取消订单成功的消息和一级客户取消订单)
                                wXTemplateBll.OrderSendTemplateMsg_Staff(customer.ManufacturersId, customer.ParentId, order, WXTemplateMsgType.O_CancelSuccess);
                                wXTemplateBll.OrderSendTemplateMsg_Staff(customer.ManufacturersId, customer.ParentId, order, WXTemplateMsgType.O_LevelCustomerCancel);
                                #endregion
                            }
                            #endregion
                            #region 订单取消(被删除、二级客户(预约单，手动输入订单，APP订单操作))
                            else
                            {
                                #region 给客户手机发送短信
                                smsBll.OrderSendSMS(customer.ManufacturersId, customer.ParentId, "SMSToCustomerCancelOrderCheck", order);
                                #endregion

                                #region 写短信到短信日志表(用于二级客户的取消订单X分钟后的延时短信)
                                smsBll.OrderSendSMS_Delay(customer.ManufacturersId, customer.ParentId, "SMSToCustomerCancelOrderCheck", order);
                                #endregion

                                #region 推送微信模板消息
                                wXTemplateBll.OrderSendTemplateMsg_Cu(customer.ManufacturersId, customer.ParentId, order, WXTemplateMsgType.O_CancelSuccess);
                                #endregion
                            }
                            #endregion
                        }
                    }
                    // Pre-cancel state 6 counts as a void. Clearing canSendMsg only switches the
                    // log note to void wording; the customer and staff notices below still go out.
                    if (order.OrderState == 6)
                    {
                        returnData.Message = isReturnCoupon == true ? "作废订单成功，优惠券已返还到券包" : "作废订单成功";
                        canSendMsg = false;
                        SMSBll smsBll = new SMSBll(dbkey);
                        BillNoticeBll billNoticeBll = new BillNoticeBll(dbkey);
                        WXTemplateBll wXTemplateBll = new WXTemplateBll(dbkey);
                        if (customer != null)
                        {
                            // For custom-spec orders under feature 327, the void first deletes the
                            // custom-spec stock-in rows (a failure is only logged) and then
                            // cancels the supplementary custom-spec orders.
                            if (new AccountBll().NonStandardCheckPower(customer.ManufacturersId, 327))
                            {
                                if (order.IsCustomSpec)
                                {
                                    if (!new StockInCustomSpecBll(dbkey).DeleteItem(order, (int)DeleteSourceType.CustomSpec, (int)FileTypeData.In))
                                    {
                                        ExceptionHandler.HandleException("含定制商品订单【" + order.OrderNo + "】作废订单，删除定制商品入库数据失败");
                                    }
                                    new OrderDataBll(dbkey).CancelC5OrderCustomSpecSupp(order.Id, 0, -1);
                                }
                            }

                            #region 给客户手机发送短信
                            //订单作废取消订单，只会是工人操作,不管门店还是一级客户
                            smsBll.OrderSendSMS(customer.ManufacturersId, customer.ParentId, "SMSToCustomerNullifyOrderCheck", order);
                            #endregion

                            #region 推送微信模板消息
                            wXTemplateBll.OrderSendTemplateMsg_Cu(customer.ManufacturersId, customer.ParentId, order, WXTemplateMsgType.O_CancelSuccess);
                            wXTemplateBll.OrderSendTemplateMsg_Staff(customer.ManufacturersId, customer.ParentId, order, WXTemplateMsgType.O_OrderToVoid);
                            #endregion
                        }
                    }
                    //订单操作日志入库
                    try
                    {

                        // The log write has its own try block, so a logging failure does not stop
                        // the supplier-order step below.
                        string ApiRequestUrl = HttpContext.Current.Request.RawUrl.ToString();
                        BillOperationLogBll billOperationLogBll = new BillOperationLogBll(dbkey);

                        // With no operator id, the account is looked up by the order's customer id
                        // instead.
                        if (string.IsNullOrEmpty(sysUserId) == true)
                        {
                            sysUserId = order.CustomerId.ToString();
                        }

                        // The note text follows canSendMsg: cancel wording unless the void branch
                        // ran.
                        billOperationLogBll.AddBillOperationLog(Guid.Parse(manufacturersId), order.CustomerId, order.Id, BillType.CustomerOrder, BillOpType.Cancel, "CustomerOrderService", new SystemService().GetAccount(dbkey, Guid.Parse(sysUserId), userType), ApiRequestUrl, canSendMsg ? "App操作取消订单" : "App操作订单作废");
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                    }
                    //正价订单即有一级客户和门店才同时存在，供应商分发订单就是此种情况，取消正价订单需要作废供应商订单
                    if (customer != null)
                    {
                        // The distributed supplier order is voided only when the customer's
                        // ManufacturersId equals its ParentId, that manufacturer has feature 814,
                        // and the pre-cancel state is above Enum_Order_State.check. Success and
                        // failure are both written through ExceptionHandler as log text.
                        if (customer.ManufacturersId == customer.ParentId && new AccountBll().ManufacturerCheckPower(customer.ManufacturersId, 814))
                        {
                            if (order.OrderState > (int)Enum_Order_State.check)
                            {
                                if (new SupplierOrderBll(dbkey).CancelOrder2(order.Id))
                                {
                                    ExceptionHandler.HandleException("取消订单，作废供应商分发订单成功");
                                }
                                else
                                {
                                    ExceptionHandler.HandleException("取消订单，作废供应商分发订单失败");
                                }
                            }
                        }

                    }
                    
                }
            }
            catch (Exception ex)
            {
                // Errors are logged; Result may already be true from CancelOrder when a later step
                // fails.
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(returnData);
        }
        #endregion


        #region 订单追加商品
        /// <summary>
        /// 订单追加商品
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <param name="dbkey">自定义字符串（用于连接数据库操作数据）</param>
        /// <param name="ProductJson">商品json数组</param>
        /// <param name="sysUserId">管理员Id</param>
        /// <param name="isOrdercheckAppvoer">订单操作权分离</param>
        /// <returns></returns>
        string ICustomerOrder.OrderAddProduct(string dbkey, string orderId, string ProductJson, string sysUserId, int userType, bool isOrdercheckAppvoer)
        {
            var returnData = new ReturnData();
            returnData.Message = "新增商品失败"; //修改“操作失败”为“新增商品失败”，便于说明原因

            try
            {
                // A missing order id, key or product JSON returns the failure text before any
                // permission check.
                if (string.IsNullOrEmpty(orderId) || string.IsNullOrEmpty(dbkey) || string.IsNullOrEmpty(ProductJson))
                {
                    return JsonConvert.SerializeObject(returnData);
                }

                #region 权限检查
                // Permission 10112 is enforced only when a sysUserId is given; an empty id skips
                // the check.
                if (!string.IsNullOrEmpty(sysUserId))
                {
                    if (!new Account().isCheckPower(dbkey, sysUserId, 10112))
                    {
                        returnData.Message = "没有该操作权限";
                        return JsonConvert.SerializeObject(returnData);
                    }
                }
                #endregion

                #region 现有订单商品检查
                //选择的商品检查
                ProductDataBll productdbLl = new ProductDataBll(dbkey);

                //当前订单
                var order = new OrderDataBll(dbkey).GetModel(long.Parse(orderId));

                //获取当前订单商品列表
                List<Model.Order_product_mid> old_Product_mid_List = new BLL.Order_product_mid(dbkey).GetModelList(string.Format(" orderId='{0}'", orderId)).OrderByDescending(a => a.OrderIndex).ToList();
                //获取追加商品列表
                List<Model.Order_product_mid> Product_mid_List = new List<Model.Order_product_mid>();
                // The existing lines are sorted by OrderIndex in descending order. The posted JSON
                // must deserialize to a list of Order_product_mid; a null or empty list skips
                // every check and still ends in success.
                Product_mid_List = JsonConvert.DeserializeObject<List<Model.Order_product_mid>>(ProductJson);

                ShoppingCartService shoppingCartService = new ShoppingCartService();
                string msg = string.Empty;
                string messageMsg = string.Empty;
                Model.ProductData product = null;
                if (Product_mid_List != null && Product_mid_List.Count > 0)
                {
                    if (old_Product_mid_List.Count > 0)
                    {
                        int OrderIndex = old_Product_mid_List[0].OrderIndex;
                    }
                    for (int i = 0; i < Product_mid_List.Count; i++)
                    {
                        string productIdStr = Product_mid_List[i].ProductIdStr;
                        decimal OrderCount = Product_mid_List[i].OrderCount;
                        decimal UnitCount = Product_mid_List[i].UnitCount;
                        string UnitId = Product_mid_List[i].UnitId.ToString();
                        // The literal "undefined" sent by client script is turned into an empty
                        // string before any check.
                        if (Product_mid_List[i].CustomSpecs == "undefined")
                        {
                            Product_mid_List[i].CustomSpecs = String.Empty;
                        }

                        //每个商品选择库存记录检查
                        msg = shoppingCartService.CkProductState(dbkey, order.CustomerId.ToString(), productIdStr, UnitId, true, UnitCount, true);
                        // CkProductState returns an empty string when the product, unit and
                        // quantity pass for this customer. Any text it returns goes back to the
                        // caller as the failure message, and checking stops at that product.
                        if (!string.IsNullOrEmpty(msg))
                        {
                            returnData.Message = msg;
                            return JsonConvert.SerializeObject(returnData);
                        }

                        //选择的商品存在重复记录检查
                        bool isDuplicate = false;
                        for (int j = 0; j < old_Product_mid_List.Count; j++)
                        {
                            if (isDuplicate)
                            {
                                break;
                            }
                            // A posted product whose ProductId matches an existing non-gift line
                            // is rejected, and the message names the product. A match against gift
                            // lines only is allowed, so a product already present as a gift can
                            // still be added.
                            if (old_Product_mid_List[j].ProductId == Product_mid_List[i].ProductId)
                            {
                                if (!old_Product_mid_List[j].IsGift)
                                {
                                    product = productdbLl.GetModel(old_Product_mid_List[j].ProductId);
                                    isDuplicate = true;
                                    returnData.Message = string.Format("选择的商品{0}与订单内已有商品重复", product.Name);
                                    return JsonConvert.SerializeObject(returnData);
                                }
                            }
                        }
                    }
                }
                if (!string.IsNullOrEmpty(messageMsg))
                {
                    returnData.Message = messageMsg;
                }
                else
                {
                    returnData.Message = string.Empty;
                }

                // Reaching this point means every posted product passed both checks. This method
                // validates only and writes no order lines.
                returnData.Result = true; //如果上面的返回条件都不触发，则处理结果属于成功的

                #endregion

            }
            catch (Exception ex)
            {
                // On an exception, for example a non-numeric orderId in long.Parse, Result is not
                // set and Message keeps the failure text.
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(returnData);
        }

        #endregion

        #region 私有方法


        #region 订单审核时，判断订单创建人及其上级是否有审核权(同步调用)
        /// <summary>
        /// 订单审核时，判断订单创建人及其上级是否有审核权(
        /// 创建人和创建人的下一级，创建人和创建人的创建人同事是不关系的，只判断上级是否有审核权
        /// )
        /// </summary>
        /// <param name="dbkey">连接字符串</param>
        /// <param name="orderItem">订单信息</param>
        /// <returns>true代表订单创建人有审核权，false代表订单创建人没有审核权</returns>
        public bool ckOrderIsVerfiy(string dbkey, Model.OrderData orderItem)
        {
            // The result depends only on whether any OrderRecord row exists for the order id: zero
            // rows gives false, one or more gives true.
            if (new BLL.OrderRecord(dbkey).GetList(string.Format("orderid={0}", orderItem.Id)).Rows.Count == 0)
            {
                return false;
            }
            return true;
        }
        #endregion
        #region 订单核准完成后更改的订单保存比较起来

        /// <summary>
        /// 订单核准完成后更改的订单保存比较起来
        /// </summary>
        /// <param name="dbkey">连接字符串</param>
        /// <param name="orderItem">订单信息</param>
        /// <param name="accountName">操作人</param>
        private void OrderRecordOriginal(string dbkey, Model.OrderData orderItem, string accountName)
        {
            // Writes one Original record for each non-gift order line, with the old and new price
            // and quantity taken from the same line.
            try
            {
                BLL.OrderRecord orderRecord = new BLL.OrderRecord(dbkey);
                //查看该订单是否已产生过记录
                List<Model.OrderRecord> orderRecordList = orderRecord.GetModelList(string.Format("orderid={0} and updatestate=0", orderItem.Id));
                //如果订单有修改记录，则不再增加订单发货修改记录
                if (orderRecordList.Count > 0)
                {
                    // When any record with updatestate=0 already exists for the order, nothing is
                    // written, so repeated calls add nothing once such rows exist.
                    return;
                }

                //获取订单列表
                List<Model.Order_product_mid> orderDetailList = new BLL.Order_product_mid(dbkey).GetModelList(String.Format("orderid={0}", orderItem.Id));
                //生成要入库的修改记录
                orderRecordList = new List<Model.OrderRecord>();
                BLL.ProductData productBll = new BLL.ProductData(dbkey);
                for (int i = 0; i < orderDetailList.Count; i++)
                {
                    if (!orderDetailList[i].IsGift)
                    {
                        //记录入库
                        Model.OrderRecord recordItem = new Model.OrderRecord();
                        productBll.GetModel(orderDetailList[i].ProductId);
                        recordItem.Id = Guid.NewGuid();
                        recordItem.ManufacturersId = orderItem.ManufacturersId;
                        recordItem.CustomerId = orderItem.CustomerId;
                        recordItem.OrderId = orderItem.Id;
                        recordItem.ProductId = orderDetailList[i].ProductId;
                        // Prices are rounded to 4 places. NewQty is rounded to 4 places but OldQty
                        // to 2, so an OrderCount of 3.14159 is stored as NewQty 3.1416 and OldQty
                        // 3.14.
                        recordItem.NewPrice = Math.Round(orderDetailList[i].Price, 4);
                        recordItem.NewQty = Math.Round(orderDetailList[i].OrderCount, 4);
                        recordItem.UnitName = "";
                        recordItem.CreateTime = DateTime.Now;
                        recordItem.ModifierDate = DateTime.Now;
                        recordItem.Creater = accountName;
                        recordItem.Modifier = accountName;
                        recordItem.OldPrice = Math.Round(orderDetailList[i].Price, 4);
                        recordItem.OldQty = Math.Round(orderDetailList[i].OrderCount, 2);
                        recordItem.UpdateState = (int)OrderRecordState.Original;
                        orderRecordList.Add(recordItem);
                    }
                }
                //订单商品修改记录入库
                for (int p = 0; p < orderRecordList.Count; p++)
                {
                    // Rows are added one at a time. An exception partway through leaves the
                    // earlier rows stored and is only logged.
                    orderRecord.Add(orderRecordList[p]);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }
        #endregion
        #region 订单修改记录
        /// <summary>
        /// 订单修改记录
        /// </summary>
        /// <param name="dbkey">连接字符串</param>
        /// <param name="orderItem">订单信息</param>
        /// <param name="old_Product_mid">原订单商品列表</param>
        /// <param name="accountName">操作人</param>
        /// <param name="OrderRecordStateValue">订单修改所在步骤</param>
        /// <param name="flag">修改标识</param>
        /// <param name="value">修改值</param>
        /// <param name="isOrdercheckAppvoer">订单操作权分离</param>
        private void OrderRecord(string dbkey, Model.OrderData orderItem, List<Model.Order_product_mid> old_Product_mid, string accountName, int OrderRecordStateValue, string flag, decimal value, bool isOrdercheckAppvoer)
        {
            // Builds one record for each current non-gift line whose ProductId also appears in
            // old_Product_mid. Lines added since then get no record.
            try
            {
                //生成要入库的修改记录
                List<Model.OrderRecord> orderRecordList = new List<Model.OrderRecord>();
                //获取订单列表
                List<Model.Order_product_mid> orderDetailList = new BLL.Order_product_mid(dbkey).GetModelList(String.Format("orderid={0} and IsGift=0", orderItem.Id));

                for (int i = 0; i < orderDetailList.Count; i++)
                {
                    decimal OldPrice = 0;
                    decimal OldQty = 0;

                    Model.Order_product_mid old_Product_mid_Item = old_Product_mid.Where(a => a.ProductId == orderDetailList[i].ProductId).FirstOrDefault();
                    // Only at the Check_Act step with a positive value does the caller's value
                    // replace one old field. Flag "num" makes value the old quantity and keeps the
                    // old line's price; any other flag makes value the old price and keeps the old
                    // quantity. For example, flag "num", value 5 and an old price of 12.5 give
                    // OldQty 5 and OldPrice 12.5.
                    if (old_Product_mid_Item != null && OrderRecordStateValue == (int)OrderRecordState.Check_Act && value > 0)
                    {
                        if (flag == "num")
                        {
                            OldQty = value;
                            OldPrice = old_Product_mid_Item.Price;
                        }
                        else
                        {
                            OldPrice = value;
                            OldQty = old_Product_mid_Item.OrderCount;
                        }
                    }
                    else
                    {
                        // In every other case the old values equal the current line's values, so
                        // the record shows no change.
                        OldPrice = orderDetailList[i].Price;
                        OldQty = orderDetailList[i].OrderCount;
                    }
                    if (old_Product_mid_Item != null)
                    {
                        //记录入库
                        Model.OrderRecord recordItem = new Model.OrderRecord();
                        recordItem.Id = Guid.NewGuid();
                        recordItem.ManufacturersId = orderItem.ManufacturersId;
                        recordItem.CustomerId = orderItem.CustomerId;
                        recordItem.OrderId = orderItem.Id;
                        recordItem.ProductId = orderDetailList[i].ProductId;
                        recordItem.NewPrice = Math.Round(orderDetailList[i].Price, 4);
                        recordItem.OldPrice = OldPrice;
                        // The new quantity is rounded to 2 places here, while the old values are
                        // stored without rounding.
                        recordItem.NewQty = Math.Round(orderDetailList[i].OrderCount, 2);
                        recordItem.OldQty = OldQty;
                        recordItem.UnitName = "";
                        recordItem.CreateTime = DateTime.Now;
                        recordItem.ModifierDate = DateTime.Now;
                        recordItem.Creater = accountName;
                        recordItem.Modifier = accountName;
                        recordItem.UpdateState = OrderRecordStateValue;
                        // The remark depends only on isOrdercheckAppvoer.
                        if (isOrdercheckAppvoer)
                            recordItem.Remark = "订单核准后修改";
                        else
                            recordItem.Remark = "订单修改";
                        orderRecordList.Add(recordItem);
                    }
                }
                //订单商品修改记录入库
                BLL.OrderRecord orderRecord = new BLL.OrderRecord(dbkey);
                for (int p = 0; p < orderRecordList.Count; p++)
                {
                    orderRecord.Add(orderRecordList[p]);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged; records already added stay in place.
                ExceptionHandler.HandleException(ex);
            }
        }
        #endregion

        #endregion
        #region 物流跟踪
        /// <summary>
        /// 获取物流跟踪信息
        /// </summary>
        /// <param name="logisticsId">物流信息Id</param>
        /// <returns></returns>
        public string GetLogisticsTrackJson2(string dbkey, string logisticsId, string sysUserId)
        {
            var returnData = new ReturnData();
            string logisticsCompanyName = string.Empty;
            try
            {
                #region 参数检查


                // Any blank argument, or a dbkey of "undefined", returns an empty string instead
                // of JSON. A null argument makes Trim throw, and the catch also turns that into an
                // empty string.
                if (string.IsNullOrEmpty(dbkey.Trim()) || dbkey.Trim() == "undefined" || string.IsNullOrEmpty(logisticsId.Trim()) || string.IsNullOrEmpty(sysUserId.Trim()))
                {
                    return string.Empty;
                }
                #endregion

                #region 物流记录验证是否存在
                //记录
                var Logisticsitem = new BLL.LogisticsData(dbkey).GetModel(Transform.TransInt64(logisticsId));
                // A missing logistics record, or a company id of 0, also yields an empty string.
                if (Logisticsitem != null && Logisticsitem.LogisticsCompany != 0)
                {

                    #region 物流公司

                    string postCode = "";//物流公司代号

                    //物流公司信息
                    var logisticscompanydata = new BLL.LogisticsCompanyData(dbkey).GetModel(string.Format(" Id='{0}'", Logisticsitem.LogisticsCompany.ToString().Trim()));
                    logisticsCompanyName = logisticscompanydata.Name;//名称

                    if (logisticscompanydata != null)
                    {
                        postCode = logisticscompanydata.Code;
                    }

                    #endregion

                    #region 快递物流信息

                    #region URL

                    // The tracking lookup is a synchronous HTTP GET to an external express-query
                    // service, with the response decoded as UTF-8. The request blocks this service
                    // call until the response arrives or the request fails.
                    WebClient myWebClient = new WebClient();
                    //改变编码格式
                    myWebClient.Encoding = Encoding.UTF8;

                    // The random id and temp values make the query string differ on each call. The
                    // carrier code and the trimmed tracking number are the values that select the
                    // shipment.
                    Random r = new Random();
                    int num = r.Next(1, 999999999);
                    double num2 = r.NextDouble();
                    //人气十足的 免费实时查询快递API
                    string url = "http://www.kuaidi100.com/query?type=" + postCode + "&postid=" + Logisticsitem.LogisticsNo.ToString().Trim() + "&id=" + num + "&valicode=&temp=" + num2;

                    #endregion

                    string json = myWebClient.DownloadString(url);

                    // The response is deserialized into ExpressStack<Data> and wrapped in
                    // ResultItem. A response that cannot be parsed throws, and the catch turns it
                    // into an empty string.
                    ExpressStack<BraveRel.Comm.Data> keys = JsonConvert.DeserializeObject<ExpressStack<Data>>(json);
                    returnData.ReturnObj = new ResultItem<ExpressStack<Data>>(keys);

                    #endregion

                    #region 完成

                    // Message joins the shipment time, company name and tracking number with
                    // commas, in that order.
                    returnData.Message = Logisticsitem.ShipmentsTime + "," + logisticsCompanyName + "," + Logisticsitem.LogisticsNo;

                    return JsonConvert.SerializeObject(returnData);

                    #endregion
                }
                return string.Empty;
                #endregion
            }
            catch (Exception ex)
            {
                // Errors are logged under the logistics-tracking label together with the company
                // name, the operator id and the exception message and source; the caller gets an
                // empty string.
                ExceptionHandler.HandleException("物流跟踪", logisticsCompanyName, Transform.TransGuid(sysUserId), "获取物流跟踪信息异常：" + ex.Message + ex.Source);
                return string.Empty;
            }
        }


        #endregion

    }
}
