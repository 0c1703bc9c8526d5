/*
 * Handles Alipay's asynchronous App-payment notification, which arrives as posted form fields, and
 * credits either a customer deposit recharge or an order payment. The `body` field carries the
 * order key, a proceeds id and the database key. The handler picks the branch from the order key
 * and loads the customer's Alipay configuration. It then verifies the signature over every posted
 * field. On a finished or successful trade it checks the Alipay log, so an already recorded trade
 * is not credited twice. It replies with plain-text "success" or "fail".
 */
using System;
using System.Web;
using System.Web.SessionState;
using Aop.Util;
using ZendaRel.Alipay;
using BraveRel.BLL;
using BraveRel.Model;
using System.Collections.Generic;
using BraveRel.Comm;
using System.Data.SqlTypes;
using BraveRel.Model.Enum;
using OrderData = BraveRel.Model.OrderData;
using CustomerData = BraveRel.Model.CustomerData;
using AlipayConfig = BraveRel.Model.AlipayConfig;
using AlipayLog = BraveRel.Model.AlipayLog;

namespace BraveRel.WebService.AlPay
{
    /// <summary>
    /// APPnotify_url 的摘要说明
    /// </summary>
    public class Appnotify_url : IHttpHandler
    {

        /// <summary>
        /// Each request runs the whole flow in this method: parse the fields, load the order or
        /// customer, load the config, verify, check for duplicates, write the records, then answer.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            context.Response.ContentEncoding = System.Text.Encoding.UTF8;

            String body = context.Request.Form["body"];
            String total_amount = context.Request.Form["total_amount"];
            String out_trade_no = context.Request.Form["out_trade_no"];
            String trade_no = context.Request.Form["trade_no"];
            String trade_status = context.Request.Form["trade_status"];
            String notify_id = context.Request.Form["notify_id"];
            //商户密钥签名
            String sign = context.Request.Form["sign"];
            String buyer_id = context.Request.Form["buyer_id"];
            String gmt_payment = context.Request.Form["gmt_payment"];
            String seller_id = context.Request.Form["seller_id"];

            // Every posted field is copied here, and this full set is what the signature check
            // verifies, so the fields read one by one above are not used for verification.
            Dictionary<String, String> sArray = GetRequestPost1();

            if (sArray.Count > 0)
            {
                Guid DebtObjId = Guid.Empty;
                // The `body` field must hold at least three pipe-separated parts: order key,
                // proceeds id, database key. For example "DRP_x|55|k1" gives ordernum "DRP_x",
                // proceedId "55" and dbkey "k1".
                string[] outnStrings =body.Split('|');
                string ordernum = "";
                string proceedId = "";
                string dbkey = "";
                string type = "";
                // The database key chooses which database every BLL object below works against, so
                // it has to be read before any lookup.
                dbkey = outnStrings[2].ToString();
                ordernum = outnStrings[0].ToString();
                proceedId = outnStrings[1].ToString();


                alNotify aln = new alNotify();
                OrderData model = new OrderData();
                CustomerData cmodel = new CustomerData();
                // A "DRP_" prefix marks a deposit recharge; the rest of the key is turned into the
                // customer Guid, and no order is loaded.
                if (ordernum.StartsWith("DRP_"))
                {
                    DebtObjId = Transform.TransGuid(ordernum.Replace("DRP_", ""));
                    cmodel = new BraveRel.BLL.CustomerData(dbkey).GetModel(DebtObjId);
                    type = "CuDRecharge";
                }
                else
                {
                    type = "OrderProceeds";
                    // On the order branch the key must parse as a long order id.
                    model = new BraveRel.BLL.OrderData(dbkey).GetModel(long.Parse(ordernum.Trim()));

                    // An unknown order is logged and answered with a text other than "success" or
                    // "fail", and the handler stops before any signature work.
                    if (model == null)
                    {
                        alCore.LogResult("订单不存在"+ordernum);
                        context.Response.Write("无通知参数");
                        ExceptionHandler.HandleException("订单不存在"+ordernum);
                        return;
                    }
                    cmodel = new BraveRel.BLL.CustomerData(dbkey).GetModel(model.CustomerId);
                }
                // The config is matched on the notification's seller_id and on Type 1, where a
                // null Type counts as 0. It also has to belong to the customer's ParentId as
                // ManufacturersId. The seller id is quote-escaped because it is placed inside a
                // SQL literal.
                AlipayConfig aconfig = new BraveRel.BLL.AlipayConfig(dbkey).GetModel("Seller_id='" + EscapeSql(seller_id) + "' and isnull(Type,0)=1" + " and ManufacturersId='" + cmodel.ParentId + "'");
                string Seller_id = string.Empty;
                string Alipay_public_key = string.Empty;
                string private_key = string.Empty;
                if (aconfig != null)
                {
                    Seller_id = aconfig.Seller_id;
                    Alipay_public_key = aconfig.Alipay_public_key;
                }
                else
                {
                    ExceptionHandler.HandleException("未找到AlipayConfig");
                }
                // An empty Sign_type falls back to "RSA"; the trimmed value is passed on as the
                // signature type.
                string signType = string.IsNullOrEmpty(aconfig.Sign_type.Trim()) ? "RSA" : aconfig.Sign_type.Trim();

                bool verifyResult = false;
                try
                {

                    // The public key comes from the matched config. If verification throws, the
                    // exception is logged and verifyResult stays false, so the request goes to the
                    // failure branch.
                    verifyResult = AlipaySignature.RSACheckV1(sArray, Alipay_public_key, "utf-8", signType, false);
                }
                catch (Exception ep)
                {
                    ExceptionHandler.HandleException(sign + "verifyResult" + ep.Message.ToString());
                    alCore.LogResult(sign + "verifyResult" + ep.Message.ToString());
                }
                alCore.LogResult(Alipay_public_key + "APP支付异步处理" + sign + "verifyResult签约状态：" + verifyResult.ToString() + total_amount);
                if (verifyResult)
                {
                    
                    try
                    {
                        AlipayLog logModel = null;
                        // Any other trade status skips all database writes but still reaches the
                        // "success" reply below.
                        if (trade_status == "TRADE_FINISHED" || trade_status == "TRADE_SUCCESS")
                        {
                            // The handler waits 500 ms before looking for an existing log entry.
                            // The return handler makes the same wait before its own check.
                            Utility.SleepTime(500);
                            if (type == "CuDRecharge")
                            {

                                    // A recharge-success entry with the same trade_no and
                                    // out_trade_no means the deposit was already credited. Only a
                                    // further log row is written, and it reuses that entry's
                                    // proceeds id.
                                    logModel = new BraveRel.BLL.AlipayLog(dbkey).GetModel(string.Format(" trade_no='{0}' and Code='充值成功' and Out_trade_no='{1}'", EscapeSql(trade_no), EscapeSql(out_trade_no)));
                                    if (logModel != null && logModel.Trade_no != "")
                                {
                                    SaveAliPayLog(cmodel.Id, "异步验证处理" + trade_status, "充值成功", buyer_id, trade_no, out_trade_no, logModel.ProceedsIdStr, total_amount, dbkey, aconfig.ManufacturersId);
                                }
                                else
                                    {
                                        // A recharge gets a freshly generated proceeds id, unlike
                                        // an order payment, which uses the id carried in body.
                                        long ProceedsId = GetRandomId.CreateModelId();
                                    try
                                        {
                                            string filepath = System.Web.HttpContext.Current.Request.RawUrl.ToString();
                                            // If the deposit cannot be added, the reply is "fail"
                                            // and nothing is logged.
                                            if (new ProceedsDataBll(dbkey).AddDepositProceeds(dbkey, cmodel.Id, ProceedsId, out_trade_no, total_amount, @"支付宝App充值", "Appnotify_url.ashx", filepath))
                                            {
                                                try
                                                {
                                                    // This removes the pending transaction request for
                                                    // the customer's parent and this payment number,
                                                    // limited to PayType 0. A failure here or in the log
                                                    // write is only recorded, so the recharge still
                                                    // counts as done.
                                                    new BraveRel.BLL.TransactionRequestRecord(dbkey).DeleteByWhere(" QuarazoDataId='" + cmodel.ParentId + "' and PayMemtNo='" + EscapeSql(out_trade_no) + "' and PayType=0 ");
                                                    SaveAliPayLog(cmodel.Id, "异步处理" + trade_status, "充值成功", buyer_id, trade_no, out_trade_no, ProceedsId.ToString(), total_amount, dbkey, aconfig.ManufacturersId);
                                                }
                                                catch (Exception e1)
                                                { ExceptionHandler.HandleException(e1); }
                                            }
                                            else
                                            {
                                                context.Response.Write("fail");
                                                return;
                                            }

                                        }
                                        catch (Exception ee)
                                        {
                                            // The failure is logged with the proceeds id and then
                                            // rethrown. The outer catch only records it, so the
                                            // reply is neither "success" nor "fail".
                                            SaveAliPayLog(cmodel.Id, "同步处理" + trade_status + "—插入付款记录失败" + ee.ToString(), "充值成功", buyer_id, trade_no, out_trade_no, ProceedsId.ToString(), total_amount, dbkey, aconfig.ManufacturersId);
                                            ExceptionHandler.HandleException(ee);
                                            throw;
                                        }

                                    }
                            }else {
                                try
                                {

                                    // The duplicate check for orders looks for the payment-success
                                    // code, which is the code the return handler writes as well.
                                    logModel = new BraveRel.BLL.AlipayLog(dbkey).GetModel(string.Format(" trade_no='{0}' and Code='支付成功' and Out_trade_no='{1}'", EscapeSql(trade_no), EscapeSql(out_trade_no)));
                                    if (logModel != null&&logModel.Trade_no != "")
                                    {
                                        SaveAliPayLog(model, "异步验证处理" + trade_status, "支付成功", buyer_id, trade_no, out_trade_no, proceedId, total_amount, dbkey, aconfig.ManufacturersId);
                                    }
                                    else
                                    {
                                        // The proceeds record takes its Id from the proceedId part
                                        // of body, so that part must parse as a long. Balance
                                        // holds the customer's deposit as read at this moment.
                                        Model.ProceedsData localProceedsModel = new Model.ProceedsData();
                                        localProceedsModel.Id = long.Parse(proceedId);
                                        localProceedsModel.ManufacturersId = aconfig.ManufacturersId;
                                        localProceedsModel.ProceedsType = (int)ProceedsType.LoanEntry;
                                        localProceedsModel.Balance = new BraveRel.BLL.CustomerData(dbkey).GetModel(model.CustomerId).Deposit;
                                        localProceedsModel.OrderId = model.Id;
                                        localProceedsModel.Money = Convert.ToDecimal(total_amount);
                                        localProceedsModel.OrderNo = model.OrderNo;
                                        localProceedsModel.CustomerId = model.CustomerId;
                                        localProceedsModel.PaymentNo = out_trade_no;
                                        localProceedsModel.CreateTime = DateTime.Now;
                                        localProceedsModel.CheckTime = DateTime.Now;
                                        // LogTime goes through Transform.TransDateTime with
                                        // SqlDateTime.MinValue as the fallback value.
                                        localProceedsModel.LogTime = Transform.TransDateTime(DateTime.Now.ToString(), SqlDateTime.MinValue.Value);
                                        localProceedsModel.State = (int)ProceedsState.Payment;
                                        localProceedsModel.PaymentType = (int)PayType.AliPay;
                                        localProceedsModel.ProceedsInfo = (int)ProceedsInfoType.paidIn;
                                        localProceedsModel.Release = true;
                                        localProceedsModel.Remark = @"支付宝App支付";
                                        // This is the sum already paid on the order before this
                                        // payment, and UpdateOrderState receives it together with
                                        // the new record.
                                        decimal OPaidMoney = GetOrderPaidMoney(dbkey, localProceedsModel.OrderId);
                                    // This is a second guard: any proceeds row already holding
                                    // this out_trade_no and trade_no skips all writes, and the
                                    // request still ends in "success".
                                    if (new ProceedsDataBll(dbkey).GetProCount(out_trade_no, trade_no) == 0)
                                    {
                                        // The "add" mode applies the new payment to the order. A
                                        // false result replies "fail" so that no success is
                                        // reported.
                                        if (new ProceedsDataBll(dbkey).UpdateOrderState(dbkey, localProceedsModel, OPaidMoney, "add"))
                                        {
                                            SaveAliPayLog(model, "异步处理" + trade_status, "支付成功", buyer_id, trade_no, out_trade_no, localProceedsModel.Id.ToString(), total_amount, dbkey, aconfig.ManufacturersId);
                                            try
                                            {
                                                // Despite its name, ip holds the description text
                                                // made from the payment number and amount, and it is
                                                // passed to the bill operation log.
                                                string ip = string.Format("支付宝App付款，流水号：{0}，金额：{1}", localProceedsModel.PaymentNo, localProceedsModel.Money);
                                                string filepath = System.Web.HttpContext.Current.Request.RawUrl.ToString();
                                                new BillOperationLogBll(dbkey).AddBillOperationLog(model.ManufacturersId, model.CustomerId, model.Id, BillType.OrderBill, BillOpType.PaymentIn, "CustomerOrderService", new SystemService().GetAccount(dbkey, model.CustomerId, 2), filepath, ip);
                                                // In the order branch the pending request is keyed
                                                // by the order's ManufacturersId, while the recharge
                                                // branch uses the customer's ParentId.
                                                new BraveRel.BLL.TransactionRequestRecord(dbkey).DeleteByWhere(" QuarazoDataId='" + model.ManufacturersId + "' and PayMemtNo='" + EscapeSql(out_trade_no) + "' and PayType=0 ");
                                                Dictionary<string, string> replaceDic = new Dictionary<string, string>();
                                                replaceDic.Add("PaymentNo", out_trade_no);
                                                // The SMS and the bill notice both use the
                                                // "SMSToOneAfterCustomerPayment" template with
                                                // PaymentNo filled in. Errors in this block are only
                                                // recorded, so the payment stays committed.
                                                new SMSBll(dbkey).OrderSendSMS_C(cmodel.ManufacturersId, cmodel.ParentId, "SMSToOneAfterCustomerPayment", model, replaceDic);
                                                new BillNoticeBll(dbkey).OrderAddNotice_C(cmodel.ManufacturersId, cmodel.ParentId, cmodel.Id, "SMSToOneAfterCustomerPayment", model, replaceDic);
                                            }
                                            catch (Exception eee)
                                            {
                                                ExceptionHandler.HandleException(eee);
                                            }
                                        }
                                        else
                                        {
                                            context.Response.Write("fail");
                                            return;
                                        }
                                    }
                                    }
                                    
                                }
                                catch (Exception oee)
                                {
                                    // The failure is logged under a payment-failed code and
                                    // rethrown to the outer catch, which writes no reply.
                                    ExceptionHandler.HandleException(oee);
                                    SaveAliPayLog(model, "异步处理" + trade_status+oee.ToString(), "支付失败", buyer_id, trade_no, out_trade_no, proceedId, total_amount, dbkey, aconfig.ManufacturersId);
                                    throw;
                                }

                            }
                        }
                        // "success" is written after every path through the status handling that
                        // did not return or throw.
                        context.Response.Write("success");

                    }
                    catch (Exception ee)
                    {
                        alCore.LogResult(ee.ToString());
                        ExceptionHandler.HandleException(ee);
                    }
                }
                else
                {
                    ExceptionHandler.HandleException("异步处理验证失败" + signType);
                    // A failed verification is logged without an order, using the config's
                    // ManufacturersId, and is answered with "fail".
                    SaveAliPayLog(null, "异步处理验证失败" + signType, "", buyer_id, trade_no, out_trade_no, proceedId, total_amount, dbkey, aconfig.ManufacturersId);
                    context.Response.Write("fail");
                    return;
                }
            }

            // An empty form gets the same no-parameters text as a missing order.
            if (sArray.Count <= 0)
            {
                context.Response.Write("无通知参数");
                ExceptionHandler.HandleException("无通知参数02");
            }

        }

        /// <summary>
        /// Doubles every single quote so the value stays inside a quoted SQL literal; for example
        /// a'b becomes a''b, and null stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// An empty dictionary gives an empty string rather than "{}".
        /// </summary>
        public static String SerializeDictionaryToJsonString<TKey, TValue>(Dictionary<TKey, TValue> dict)
        {
            if (dict.Count == 0)
            {
                return "";
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(dict);
        }
        /// <summary>
        /// 查询订单已支付的金额
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public decimal GetOrderPaidMoney(string dbkey, long orderId)
        {
            ProceedsDataBll proceedsDataBll = new ProceedsDataBll(dbkey);
            // Sums Money over every proceeds row whose orderId matches, with the id placed in
            // quotes; a null or empty list gives 0.
            List<Model.ProceedsData> listProceedsData = proceedsDataBll.GetMoneyData(" orderId='" + orderId + "'");

            decimal money = 0;

            if (listProceedsData != null && listProceedsData.Count > 0)
            {
                for (int i = 0; i < listProceedsData.Count; i++)
                {
                    money += listProceedsData[i].Money;
                }
            }
            return money;
        }

        /// <summary>
        /// 保存支付宝 日志
        /// </summary>
        /// <param name="model"></param>
        /// <param name="msg"></param>
        /// <param name="trade_state"></param>
        public void SaveAliPayLog(OrderData model, string msg, string trade_state, string buyer_email, string Trade_no, string out_trage_no, string ProceedsId, string money, string dbkey, Guid manufacturersId)
        {
            // This overload is for order payments. It fills CustomerId and OrderId only when an
            // order is given, so passing null leaves them unset. Any error is handed to
            // ExceptionHandler, so logging never stops the payment flow.
            try
            {
                AlipayLog logModel = new AlipayLog();
                logModel.AlipayLogId = System.Guid.NewGuid();
                if (model != null)
                {
                    logModel.CustomerId = model.CustomerId;
                    logModel.OrderId = model.Id;
                }
                logModel.Buyer_email = buyer_email;
                logModel.ManufacturersId = manufacturersId;
                logModel.Out_trade_no = out_trage_no;
                // Total_amount and Buyer_pay_amount both come from the same amount string, while
                // Total_fee keeps the raw text.
                logModel.Total_amount = Transform.TransDecimal(money);
                logModel.Buyer_pay_amount = Transform.TransDecimal(money);
                logModel.Total_fee = money;
                logModel.ProceedsId = Transform.TransInt64(ProceedsId);
                logModel.LogDate = System.DateTime.Now;
                logModel.Code = trade_state;
                logModel.Msg = msg;
                logModel.Trade_no = Trade_no;
                new BraveRel.BLL.AlipayLog(dbkey).Add(logModel);
            }
            catch (Exception EE)
            {
                ExceptionHandler.HandleException(EE);
            }

        }

        /// <summary>
        /// This recharge overload records the customer directly and never sets OrderId; otherwise
        /// it fills the same fields and swallows errors the same way.
        /// </summary>
        public void SaveAliPayLog(Guid CustomerId, string msg, string trade_state, string buyer_email, string Trade_no, string out_trage_no, string ProceedsId, string money, string dbkey, Guid manufacturersId)
        {
            try
            {
                AlipayLog logModel = new AlipayLog();
                logModel.AlipayLogId = System.Guid.NewGuid();
                logModel.CustomerId = CustomerId;
                logModel.Buyer_email = buyer_email;
                logModel.ManufacturersId = manufacturersId;
                logModel.Out_trade_no = out_trage_no;
                logModel.Total_amount = Transform.TransDecimal(money);
                logModel.Buyer_pay_amount = Transform.TransDecimal(money);
                logModel.Total_fee = money;
                logModel.ProceedsId = Transform.TransInt64(ProceedsId);
                logModel.LogDate = System.DateTime.Now;
                logModel.Code = trade_state;
                logModel.Msg = msg;
                logModel.Trade_no = Trade_no;
                new BraveRel.BLL.AlipayLog(dbkey).Add(logModel);
            }
            catch (Exception EE)
            {
                ExceptionHandler.HandleException(EE);
            }

        }


        /// <summary>
        /// 获取url get;传参数
        /// </summary>
        /// <returns></returns>
        public SortedDictionary<String, string> GetRequestGet()
        {
            // Collects every key of Request.Params, which covers the query string, form, cookies
            // and server variables, into a key-sorted dictionary. It also writes the sign value to
            // the Alipay log.
            int i = 0;
            SortedDictionary<string, string> sArray = new SortedDictionary<string, string>();
            String[] requestItem = HttpContext.Current.Request.Params.AllKeys;
            String strParams = "";
            for (i = 0; i < requestItem.Length; i++)
            {
                sArray.Add(requestItem[i], HttpContext.Current.Request.Params[requestItem[i]]);



                if (requestItem[i].ToString() == "sign")
                {
                    alCore.LogResult(HttpContext.Current.Request.Params[requestItem[i].ToString()]);
                }
                strParams = strParams + "," + requestItem[i].ToString() + "-" + HttpContext.Current.Request.Params[requestItem[i].ToString()];
            }

            return sArray;
        }
        /// <summary>
        /// Copies only the posted form fields, unsorted; this is the set the notification handler
        /// verifies.
        /// </summary>
        public Dictionary<String, string> GetRequestPost1()
        {
            int i = 0;
            Dictionary<string, string> sArray = new Dictionary<string, string>();
            String[] requestItem = HttpContext.Current.Request.Form.AllKeys;
            for (i = 0; i < requestItem.Length; i++)
            {
                sArray.Add(requestItem[i], HttpContext.Current.Request.Form[requestItem[i]]);
            }

            return sArray;
        }
        /// <summary>
        /// Returning false makes ASP.NET create a new handler instance for each request.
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
