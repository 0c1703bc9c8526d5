/*
 * Handles an Alipay asynchronous payment notification posted as a form. It splits the body field
 * into a type id, a proceeds id and a key passed to every BLL constructor, then resolves the
 * customer (and the order, for order payments). It then loads the seller's account row for its MD5
 * key and checks the notification with alNotify.Verify. On a verified TRADE_FINISHED or
 * TRADE_SUCCESS status it either records a deposit for a customer recharge or records a payment
 * against an order. Before doing so it searches AlipayLog for the same trade and out-trade numbers
 * with a success Code, so a repeated notification is skipped. The reply is plain text: success
 * once verification passes, unless a step answers fail or throws.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Web;
using BraveRel.Model;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model.Enum;
using ZendaRel.Alipay;

namespace BraveRel.WebService.AlPay
{
    /// <summary>
    /// notify_url 的摘要说明
    /// </summary>
    public class notify_url : IHttpHandler
    {
        /// <summary>
        /// Reads the posted fields first, then builds the parameter set for verification; every
        /// path ends by writing one text body or by rethrowing an exception from a processing step.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {

                        context.Response.ContentType = "text/plain";

                        //支付宝外层订单号
                        string out_trade_no = context.Request.Form["out_trade_no"];  
                        //订单内容
                        string detaiile = context.Request.Form["body"];
                        // total_fee stays the raw posted string here and is converted with
                        // Transform.TransDecimal wherever an amount is stored.
                        string totalfee = context.Request.Form["total_fee"];

                        //支付宝交易号
                        string Trade_no = context.Request.Form["trade_no"];
                        // trade_status picks the processing branch below, while notify_id and sign
                        // are only handed to Verify.
                        string trade_status = context.Request.Form["trade_status"];
                        string notify_id = context.Request.Form["notify_id"];
                        string sign = context.Request.Form["sign"];
                        // buyer_email is used only when writing AlipayLog rows.
                        string buyer_email = context.Request.Form["buyer_email"];
            //卖家支付宝账号
            string seller_id = context.Request.Form["seller_id"];

            // Logs the out-trade number before any check, so even rejected or malformed
            // notifications leave a trace.
            alCore.LogResult("调用异步" + out_trade_no);

            //获取支付宝GET过来通知消息，并以“参数名=参数值”的形式组成数组
            SortedDictionary<string, string> sPara = GetRequestGet();

            // An empty parameter set means there is nothing to verify, so the request is answered
            // without touching any data.
            if (sPara.Count > 0)//判断是否有带返回参数
            {
                // Filled from the body below; tradeType ends up as either CuDRecharge or
                // OrderProceeds.
                string proceedsId = "";
                string tradeType = "";
                string affDataId = "";

                #region 订单实体数据
                // The body must hold at least three pipe-separated parts, e.g. "DRP_<customer
                // guid>|678|key1" gives typeId "DRP_<customer guid>", proceedsId "678" and
                // affDataId "key1"; fewer parts make the indexing throw, and a null body makes
                // Split throw.
                string[] splistB = detaiile.Split('|');
                Guid recordCustomerId = Guid.Empty;
                string typeId = "";
                typeId = splistB[0].ToString();
                proceedsId = splistB[1].ToString();
                affDataId = splistB[2].ToString();
                // cuModel is replaced by a lookup in both branches; dataModel is replaced only in
                // the order branch and stays an empty model for recharges.
                BraveRel.Model.OrderData dataModel = new BraveRel.Model.OrderData();
                BraveRel.Model.CustomerData cuModel = new BraveRel.Model.CustomerData();

                #endregion

                alNotify aliNotify = new alNotify();
                // A DRP_ prefix marks a customer recharge whose customer id follows the prefix;
                // any other typeId must parse as a numeric order id.
                if (typeId.StartsWith("DRP_"))
                {
                    // Replace removes every occurrence of DRP_, not only the leading one, before
                    // the Guid conversion.
                    recordCustomerId = Transform.TransGuid(typeId.Replace("DRP_", ""));
                    cuModel = new BraveRel.BLL.CustomerData(affDataId).GetModel(recordCustomerId);
                    tradeType = "CuDRecharge";
                }
                else
                {
                    tradeType = "OrderProceeds";
                    // long.Parse throws on a non-numeric typeId, and no try surrounds this lookup,
                    // so the exception leaves the handler.
                    dataModel = new BraveRel.BLL.OrderData(affDataId).GetModel(long.Parse(typeId));
                    // A missing order ends the request with the no-parameters text rather than
                    // fail, before any verification.
                    if (dataModel == null)
                    {
                        alCore.LogResult("订单不存在" + typeId);
                        context.Response.Write("无通知参数");
                        return;
                    }
                    // Resolving the customer from the order leaves cuModel set in both branches,
                    // which the seller lookup below needs for ParentId.
                    cuModel = new BraveRel.BLL.CustomerData(affDataId).GetModel(dataModel.CustomerId);
                }
               
                #region 支付宝账号信息

                // Finds the seller's account row by the posted seller_id, type 0 and the
                // customer's ParentId; SqlText doubles quotes in seller_id before it is formatted
                // into the filter.
                BraveRel.Model.AlipayConfig aliModel = new BraveRel.BLL.AlipayConfig(affDataId).GetModel(string.Format("Seller_id='{0}' and isnull(Type,0)=0 and ManufacturersId='{1}'",SqlText(seller_id),cuModel.ParentId));
                string alipartner = string.Empty;
                string key = string.Empty;
                string seller_id1 = string.Empty;
                // When no row matches, key and seller_id1 reach Verify as empty strings.
                if (aliModel!=null)
                {
                    seller_id1 = aliModel.Seller_id;
                    key = aliModel.MD5_key;
                }
             
               

                #endregion

                //验证
                if (aliNotify.Verify(sPara, notify_id, sign, key, seller_id1))
                {

                    #region 验证成功
                    // Only a verified notification reaches here; alipayLog holds the result of the
                    // duplicate check in every branch below.
                    BraveRel.Model.AlipayLog alipayLog = null;
                    BraveRel.Model.ProceedsData proceedsData = new BraveRel.Model.ProceedsData();

                    // TRADE_FINISHED and TRADE_SUCCESS run nearly the same recharge and order
                    // logic; any other verified status skips processing and still falls through to
                    // the success reply.
                    if (trade_status == "TRADE_FINISHED")
                    {

                        // Utility.SleepTime(500) runs before the duplicate check, in this status
                        // branch only.
                        Utility.SleepTime(500);

                        #region 付款异步请求
                        if (tradeType == "CuDRecharge")
                        {
                            // Duplicate check: a row with the same trade and out-trade numbers and
                            // the Code that a successful recharge log writes means this trade was
                            // already credited.
                            alipayLog = new BraveRel.BLL.AlipayLog(affDataId).GetModel(string.Format(" trade_no='{0}' and Code='充值成功' and Out_trade_no='{1}'", SqlText(Trade_no), SqlText(out_trade_no)));
                            // Processing runs when no row is found or the found row has an empty
                            // Trade_no; otherwise control skips to the success reply, so a
                            // repeated notification is acknowledged without a second deposit.
                            if (alipayLog == null || !(alipayLog.Trade_no != ""))
                            {
                                // This branch deposits under the proceeds id carried in the body;
                                // Int64.Parse sits outside the try, so a non-numeric value throws
                                // without a log row.
                                Int64 proceedsIdwet = Int64.Parse(proceedsId);
                                try
                                {
                                    // The notification's RawUrl and the handler name are passed to
                                    // AddDepositProceeds with the amount and out-trade number.
                                    string url = HttpContext.Current.Request.RawUrl.ToString();
                                    // A false result answers fail and writes no AlipayLog row, so
                                    // a later notification for the same trade passes the duplicate
                                    // check again.
                                    bool flg = new BraveRel.BLL.ProceedsDataBll(affDataId).AddDepositProceeds(affDataId, cuModel.Id, proceedsIdwet, out_trade_no, totalfee, "支付宝手机网页版充值", "notify_url.ashx",url);
                                    if (flg)
                                    {
                                        //支付流水日志
                                        try
                                        {
                                            // This row, with its success Code, is what the
                                            // duplicate check above finds for the next
                                            // notification of the same trade.
                                            SaveAliPayLog(affDataId,cuModel.Id, "异步处理，状态更新成功—" + trade_status, "充值成功", buyer_email, out_trade_no, Trade_no, totalfee, proceedsIdwet.ToString(), aliModel.ManufacturersId);
                                            // Removes the pending transaction request for this
                                            // out-trade number under the customer's ParentId;
                                            // errors from logging or this cleanup are handled and
                                            // leave the success reply unchanged.
                                            new BraveRel.BLL.TransactionRequestRecord(affDataId).DeleteByWhere(string.Format(" QuarazoDataId='{0}' and PayMemtNo='{1}' and PayType=0 ", cuModel.ParentId, SqlText(out_trade_no)));
                                        }
                                        catch (Exception rw)
                                        {
                                            ExceptionHandler.HandleException(rw);
                                        }
                                    }
                                    else
                                    {
                                        context.Response.Write("fail");
                                        return;
                                    }
                                }
                                catch (Exception atx)
                                {
                                    // The exception is logged with the same success Code the
                                    // duplicate check looks for, so a later notification for this
                                    // trade skips the deposit; it is then rethrown and no reply
                                    // body is written.
                                    SaveAliPayLog(affDataId, cuModel.Id, "异步处理" + trade_status + atx.ToString(), "充值成功", buyer_email, out_trade_no, Trade_no, totalfee, proceedsIdwet.ToString(), aliModel.ManufacturersId);
                                    ExceptionHandler.HandleException(atx);
                                    throw;
                                }
                            }
                        }
                        else
                        {
                            // The whole order step sits in one try; any exception is logged with
                            // the failure Code and rethrown.
                            try
                            {
                                // Same duplicate check as the recharge branch, but with the Code
                                // written after a successful order payment.
                                alipayLog = new BraveRel.BLL.AlipayLog(affDataId).GetModel(string.Format(" trade_no='{0}' and Code='支付成功' and Out_trade_no='{1}'", SqlText(Trade_no), SqlText(out_trade_no)));
                                if (alipayLog == null || !(alipayLog.Trade_no != ""))
                                {
                                    //添加流水日志
                                    dataModel = new BraveRel.BLL.OrderData(affDataId).GetModel(long.Parse(typeId.Trim()));
                                    // The order is reloaded first; the proceeds id from the body
                                    // becomes the record id and ManufacturersId comes from the
                                    // seller's account row.
                                    proceedsData.Id = long.Parse(proceedsId);
                                    proceedsData.ProceedsType = 1;
                                    proceedsData.ManufacturersId = aliModel.ManufacturersId;
                                    // Balance is the customer's Deposit as read at this moment,
                                    // not a value from the notification.
                                    proceedsData.Balance = new BraveRel.BLL.CustomerData(affDataId).GetModel(dataModel.CustomerId).Deposit;
                                    proceedsData.OrderId = dataModel.Id;
                                    // Money is the posted total_fee after Transform.TransDecimal.
                                    proceedsData.Money = Transform.TransDecimal(totalfee);
                                    proceedsData.OrderNo = dataModel.OrderNo;
                                    proceedsData.CustomerId = dataModel.CustomerId;
                                    proceedsData.PaymentNo = out_trade_no;
                                    proceedsData.CreateTime = DateTime.Now;
                                    proceedsData.CheckTime = DateTime.Now;
                                    // DateTime.Now.ToString() drops fractional seconds before
                                    // conversion, and SqlDateTime.MinValue is passed as the
                                    // fallback value.
                                    proceedsData.LogTime = Transform.TransDateTime(DateTime.Now.ToString(), SqlDateTime.MinValue.Value);
                                    // State, PaymentType and ProceedsInfo take fixed codes that
                                    // are identical in both status branches.
                                    proceedsData.State = 2;
                                    proceedsData.PaymentType = 4;
                                    proceedsData.ProceedsInfo = 3;
                                    proceedsData.Release = true;
                                    proceedsData.Remark = "支付宝手机网页版支付";

                                    //更新订单状态
                                    decimal paidMoney = GetOrderPaidMoney(affDataId,proceedsData.OrderId);

                                    // paidMoney is summed from the order's existing proceeds rows
                                    // before this payment is added, then passed to
                                    // UpdateOrderState with the "add" mode.
                                    bool flg = new BraveRel.BLL.ProceedsDataBll(affDataId).UpdateOrderState(affDataId, proceedsData, paidMoney, "add");

                                    // Only when the update succeeds are the payment log, bill log,
                                    // cleanup and notices written; false answers fail with no
                                    // AlipayLog row.
                                    if (flg)
                                    {
                                        //支付流水日志
                                        SaveAliPayLog(affDataId,dataModel, "异步处理，状态更新成功—" + trade_status, "支付成功", buyer_email, out_trade_no, Trade_no, totalfee, proceedsId, aliModel.ManufacturersId);
                                        // Errors from the bill log, cleanup, SMS or notice are
                                        // handled here and do not undo the recorded payment or
                                        // change the success reply.
                                        try
                                        {
                                            string info =string.Format("支付宝手机网页版支付，流水号：{0}，金额：{1}",proceedsData.PaymentNo,proceedsData.Money);
                                            string ip = HttpContext.Current.Request.RawUrl.ToString();
                                            // The account argument comes from
                                            // SystemService().GetAccount for the order's customer
                                            // with argument 2, and ip holds the request RawUrl.
                                            new BraveRel.BLL.BillOperationLogBll(affDataId).AddBillOperationLog(dataModel.ManufacturersId, dataModel.CustomerId, dataModel.Id, BillType.Order, BillOpType.CusPay, "CustomerOrderService", new SystemService().GetAccount(affDataId, dataModel.CustomerId, 2), ip, info);
                                            // Order cleanup matches on the order's
                                            // ManufacturersId, while the recharge branches match
                                            // on the customer's ParentId.
                                            new BraveRel.BLL.TransactionRequestRecord(affDataId).DeleteByWhere(string.Format(" QuarazoDataId='{0}' and PayMemtNo='{1}' and PayType=0 ", dataModel.ManufacturersId, SqlText(out_trade_no)));

                                            // PaymentNo is the only extra value supplied to the
                                            // SMS and notice templates.
                                            Dictionary<string, string> dic = new Dictionary<string, string>();
                                            dic.Add("PaymentNo", proceedsData.PaymentNo);

                                            BraveRel.BLL.SMSBll smsIns = new BraveRel.BLL.SMSBll(affDataId);
                                            BraveRel.BLL.BillNoticeBll noticeIns = new BraveRel.BLL.BillNoticeBll(affDataId);
                                            // Both the SMS and the notice use the
                                            // SMSToOneAfterCustomerPayment key with the order and
                                            // the customer's ManufacturersId and ParentId.
                                            smsIns.OrderSendSMS_C(cuModel.ManufacturersId, cuModel.ParentId, "SMSToOneAfterCustomerPayment", dataModel, dic);
                                            noticeIns.OrderAddNotice_C(cuModel.ManufacturersId, cuModel.ParentId, cuModel.Id, "SMSToOneAfterCustomerPayment", dataModel, dic);
                                        }
                                        catch (Exception eds)
                                        {
                                            ExceptionHandler.HandleException(eds);
                                        }
                                    }
                                    else
                                    {
                                        context.Response.Write("fail");
                                        return;
                                    }
                                }
                            }
                            catch (Exception aq)
                            {
                                ExceptionHandler.HandleException(aq);
                                // If the reload returned null, reading its CustomerId throws and
                                // dataModel is null here; the order overload of SaveAliPayLog then
                                // logs without customer or order ids.
                                SaveAliPayLog(affDataId, dataModel, "异步处理" + trade_status + aq.ToString(), "支付失败", buyer_email, out_trade_no, Trade_no, totalfee, proceedsId, aliModel.ManufacturersId);
                                throw;
                            }
                        }
                        #endregion
                    }
                    else if (trade_status == "TRADE_SUCCESS")
                    {
                        #region 付款异步请求
                         // Reassigned from the same split part, so typeId keeps its value.
                         typeId = splistB[0].ToString();
                        if (tradeType == "CuDRecharge")
                        {
                            alipayLog = new BraveRel.BLL.AlipayLog(affDataId).GetModel(string.Format(" trade_no='{0}' and Code='充值成功' and Out_trade_no='{1}'", SqlText(Trade_no), SqlText(out_trade_no)));
                            if (alipayLog == null || !(alipayLog.Trade_no != ""))
                            {
                                // In this status the deposit gets a new id from
                                // GetRandomId.CreateModelId instead of the proceeds id in the
                                // body, and that new id is what gets logged.
                                Int64 id = GetRandomId.CreateModelId();
                                try
                                {
                                    string url = HttpContext.Current.Request.RawUrl.ToString();
                                    bool flg = new BraveRel.BLL.ProceedsDataBll(affDataId).AddDepositProceeds(affDataId, cuModel.Id, id, out_trade_no, totalfee, "支付宝手机网页版充值", "notify_url.ashx",url);
                                    if (flg)
                                    {
                                        //支付流水日志
                                        try
                                        {
                                            // As in the TRADE_FINISHED branch, this success row is
                                            // what later duplicate checks find; the cleanup uses
                                            // the customer's ParentId.
                                            SaveAliPayLog(affDataId,cuModel.Id, "异步处理，状态更新成功—" + trade_status, "充值成功", buyer_email, out_trade_no, Trade_no, totalfee, id.ToString(), aliModel.ManufacturersId);
                                            new BraveRel.BLL.TransactionRequestRecord(affDataId).DeleteByWhere(string.Format(" QuarazoDataId='{0}' and PayMemtNo='{1}' and PayType=0 ", cuModel.ParentId,SqlText(out_trade_no)));
                                        }
                                        catch (Exception rw)
                                        {
                                            ExceptionHandler.HandleException(rw);
                                        }
                                    }
                                    else
                                    {
                                        context.Response.Write("fail");
                                        return;
                                    }
                                }
                                catch (Exception ab)
                                {
                                    // The exception is logged with the success Code and rethrown,
                                    // as in the TRADE_FINISHED branch.
                                    SaveAliPayLog(affDataId, cuModel.Id, "异步处理" + trade_status + ab.ToString(), "充值成功", buyer_email, out_trade_no, Trade_no, totalfee, id.ToString(), aliModel.ManufacturersId);
                                    ExceptionHandler.HandleException(ab);
                                    throw;
                                }
                            }
                        }
                        else
                        {
                            // Unlike the TRADE_FINISHED branch, the bill log, cleanup and notices
                            // below have no try of their own, so their exceptions reach this catch
                            // after the payment is recorded, get logged with the failure Code and
                            // are rethrown.
                            try
                            {
                                alipayLog = new BraveRel.BLL.AlipayLog(affDataId).GetModel(string.Format(" trade_no='{0}' and Code='支付成功' and Out_trade_no='{1}'", SqlText(Trade_no), SqlText(out_trade_no)));
                                if (alipayLog == null || !(alipayLog.Trade_no != ""))
                                {
                                    //添加流水日志
                                    dataModel = new BraveRel.BLL.OrderData(affDataId).GetModel(long.Parse(typeId.Trim()));
                                    // Builds the same proceeds record as the TRADE_FINISHED
                                    // branch, field for field.
                                    proceedsData.Id = long.Parse(proceedsId);
                                    proceedsData.ProceedsType = 1;
                                    proceedsData.ManufacturersId = aliModel.ManufacturersId;
                                    proceedsData.Balance = new BraveRel.BLL.CustomerData(affDataId).GetModel(dataModel.CustomerId).Deposit;
                                    proceedsData.OrderId = dataModel.Id;
                                    proceedsData.Money = Transform.TransDecimal(totalfee);
                                    proceedsData.OrderNo = dataModel.OrderNo;
                                    proceedsData.CustomerId = dataModel.CustomerId;
                                    proceedsData.PaymentNo = out_trade_no;
                                    proceedsData.CreateTime = DateTime.Now;
                                    proceedsData.CheckTime = DateTime.Now;
                                    proceedsData.LogTime = Transform.TransDateTime(DateTime.Now.ToString(), SqlDateTime.MinValue.Value);
                                    proceedsData.State = 2;
                                    proceedsData.PaymentType = 4;
                                    proceedsData.ProceedsInfo = 3;
                                    proceedsData.Release = true;
                                    proceedsData.Remark = "支付宝手机网页版支付";

                                    //更新订单状态
                                    decimal paidMoney = GetOrderPaidMoney(affDataId,proceedsData.OrderId);

                                    // paidMoney is computed before the update, exactly as in the
                                    // other status branch.
                                    bool flg = new BraveRel.BLL.ProceedsDataBll(affDataId).UpdateOrderState(affDataId, proceedsData, paidMoney, "add");

                                    if (flg)
                                    {
                                        //支付流水日志
                                        SaveAliPayLog(affDataId, dataModel, "异步处理，状态更新成功—" + trade_status, "支付成功", buyer_email, out_trade_no, Trade_no, totalfee, proceedsId, aliModel.ManufacturersId);
                                        
                                            string info =string.Format("支付宝手机网页版支付，流水号：{0}，金额：{1}",proceedsData.PaymentNo,proceedsData.Money);
                                            string ip =HttpContext.Current.Request.RawUrl.ToString();
                                            new BraveRel.BLL.BillOperationLogBll(affDataId).AddBillOperationLog(dataModel.ManufacturersId, dataModel.CustomerId, dataModel.Id, BillType.Order, BillOpType.CusPay, "CustomerOrderService", new SystemService().GetAccount(affDataId, dataModel.CustomerId, 2), ip, info);
                                            new BraveRel.BLL.TransactionRequestRecord(affDataId).DeleteByWhere(string.Format(" QuarazoDataId='{0}' and PayMemtNo='{1}' and PayType=0 ", dataModel.ManufacturersId, SqlText(out_trade_no)));

                                            Dictionary<string, string> dic = new Dictionary<string, string>();
                                            dic.Add("PaymentNo", proceedsData.PaymentNo);

                                            BraveRel.BLL.SMSBll smsIns = new BraveRel.BLL.SMSBll(affDataId);
                                            BraveRel.BLL.BillNoticeBll noticeIns = new BraveRel.BLL.BillNoticeBll(affDataId);
                                            smsIns.OrderSendSMS_C(cuModel.ManufacturersId, cuModel.ParentId, "SMSToOneAfterCustomerPayment", dataModel, dic);
                                            noticeIns.OrderAddNotice_C(cuModel.ManufacturersId, cuModel.ParentId, cuModel.Id, "SMSToOneAfterCustomerPayment", dataModel, dic);
                                       
                                        
                                    }
                                    else
                                    {
                                        context.Response.Write("fail");
                                        return;
                                    }
                                }
                            }
                            catch (Exception dad)
                            {
                                ExceptionHandler.HandleException(dad);
                                SaveAliPayLog(affDataId, dataModel, "异步处理" + trade_status + dad.ToString(), "支付失败", buyer_email, out_trade_no, Trade_no, totalfee, proceedsId, aliModel.ManufacturersId);
                                throw;
                            }
                        }

                        #endregion
                    }

                    // Reached by every verified notification that did not return or throw,
                    // including duplicates and unhandled statuses.
                    alCore.LogResult("success");
                    context.Response.Write("success");
                    return;

                    #endregion
                }
                else//验证失败
                {
                    // A failed Verify answers fail without writing any record.
                    alCore.LogResult("验证失败");
                    context.Response.Write("fail");
                    return;
                }

            }
            else
            {
                // No usable parameters: logs and answers with the same text used for a missing
                // order.
                alCore.LogResult("无通知参数");
                context.Response.Write("无通知参数");
            }
        }

        /// <summary>
        /// Doubles single quotes for embedding in the quoted filter strings, e.g. O'Neil becomes
        /// O''Neil; null passes through as null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Adds Money over the rows GetMoneyData returns for the order, e.g. rows of 30.00 and
        /// 20.50 give 50.50; a null or empty list gives 0.
        /// </summary>
        public decimal GetOrderPaidMoney(string dbkey,long orderId)
        {
            List<BraveRel.Model.ProceedsData> list = new ProceedsDataBll(dbkey).GetMoneyData(string.Format(" orderId='{0}'", orderId));
            decimal money = 0;
            if (list != null && list.Count > 0)
            {
                for (int j = 0; j < list.Count; j++)
                {
                    money = money + list[j].Money;
                }
            }

            return money;
        }

        /// <summary>
        /// Writes one AlipayLog row under a new Guid, copying the order's customer and id only when
        /// model is not null; any exception is handled and swallowed, so callers never see a
        /// logging failure.
        /// </summary>
        public void SaveAliPayLog(string dbkey,BraveRel.Model.OrderData model, string msg, string trade_state, string buyer_email, string out_trade_no, string Trade_no, string totalfee, string ProceedsId, Guid ManufactureId)
        {

            try
            {
                BraveRel.Model.AlipayLog alipayLog = new BraveRel.Model.AlipayLog();
                alipayLog.AlipayLogId = Guid.NewGuid();
                if (model != null)
                {
                    alipayLog.CustomerId = model.CustomerId;
                    alipayLog.OrderId = model.Id;
                }
                alipayLog.ManufacturersId = ManufactureId;
                alipayLog.Buyer_email = buyer_email;
                alipayLog.Out_trade_no = out_trade_no;
                // Both decimal amounts come from the same total_fee string, which is also kept
                // unchanged in Total_fee; ProceedsId is converted with Transform.TransInt64.
                alipayLog.Total_amount = Transform.TransDecimal(totalfee);
                alipayLog.Buyer_pay_amount = Transform.TransDecimal(totalfee);
                alipayLog.Total_fee = totalfee;
                alipayLog.LogDate = DateTime.Now;
                alipayLog.ProceedsId = Transform.TransInt64(ProceedsId);
                // Code holds the state label that the duplicate checks in ProcessRequest filter
                // on.
                alipayLog.Code = trade_state;
                alipayLog.Msg = msg;
                alipayLog.Trade_no = Trade_no;
                new BraveRel.BLL.AlipayLog(dbkey).Add(alipayLog);
            }
            catch (Exception eq)
            {
                ExceptionHandler.HandleException(eq);
            }
        }

        /// <summary>
        /// Recharge overload: builds the same row but sets CustomerId from the argument and leaves
        /// OrderId unset.
        /// </summary>
        public void SaveAliPayLog(string dbkey,Guid customerId, string msg, string trade_state, string buyer_email, string out_trade_no, string Trade_no, string totalfee, string ProceedsId, Guid ManufactureId)
        {

            try
            {
                BraveRel.Model.AlipayLog alipayLog = new BraveRel.Model.AlipayLog();
                alipayLog.AlipayLogId = Guid.NewGuid();
                alipayLog.CustomerId = customerId;
                alipayLog.ManufacturersId = ManufactureId;
                alipayLog.Buyer_email = buyer_email;
                alipayLog.Out_trade_no = out_trade_no;
                alipayLog.Total_amount = Transform.TransDecimal(totalfee);
                alipayLog.Buyer_pay_amount = Transform.TransDecimal(totalfee);
                alipayLog.Total_fee = totalfee;
                alipayLog.LogDate = DateTime.Now;
                alipayLog.ProceedsId = Transform.TransInt64(ProceedsId);
                alipayLog.Code = trade_state;
                alipayLog.Msg = msg;
                alipayLog.Trade_no = Trade_no;
                new BraveRel.BLL.AlipayLog(dbkey).Add(alipayLog);
            }
            catch (Exception eq)
            {
                ExceptionHandler.HandleException(eq);
            }
        }
        /// <summary>
        /// 获取支付宝GET过来通知消息，并以“参数名=参数值”的形式组成数组
        /// </summary>
        /// <returns>request回来的信息组成的数组</returns>
        public SortedDictionary<string, string> GetRequestGet()
        {
            // Keys come from Request.Params, which spans query string, form, cookies and server
            // variables, but each value is read from Request.Form, so keys absent from the form
            // get null values.
            int i = 0;
            SortedDictionary<string, string> sArray = new SortedDictionary<string, string>();
            try
            {
                NameValueCollection coll;
                coll = HttpContext.Current.Request.Params;
                String[] requestItem = coll.AllKeys;
                for (i = 0; i < requestItem.Length; i++)
                {
                    // SortedDictionary keeps entries ordered by key; if Add or reading the request
                    // throws, the entries collected so far are still returned.
                    sArray.Add(requestItem[i], HttpContext.Current.Request.Form[requestItem[i]]);
                }
            }
            catch (Exception er)
            {
                ExceptionHandler.HandleException(er);
            }
            // ProcessRequest only checks that this count is above zero.
            alCore.LogResult("paranm" + sArray.Count);
            return sArray;
        }
        /// <summary>
        /// false makes ASP.NET create a new handler instance for each request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
