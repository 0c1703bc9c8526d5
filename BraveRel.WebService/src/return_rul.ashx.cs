/*
 * Handles the browser return from an Alipay mobile web payment: ProcessRequest reads the return
 * parameters and redirects to the URL that SaveProscesdsData picks. SaveProscesdsData splits the
 * body parameter to find the order or deposit recharge, its proceeds id and the database key. It
 * then loads the matching Alipay seller configuration and verifies the query-string signature with
 * alNotify. On a verified TRADE_SUCCESS or TRADE_FINISHED it books the deposit or the order
 * payment once, using AlipayLog success entries to skip repeats, and records the outcome through
 * SaveAliPayLog. GetOrderPaidMoney and GetRequestGet supply the paid total and the sorted
 * parameters those steps use.
 */
using System;
using System.Web;

using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.SqlTypes;
using System.Linq;
using ZendaRel.Alipay;

namespace BraveRel.WebService
{
    public class return_rul : IHttpHandler
    {

        /// <summary>
        /// Values come from Request.Params, which merges query string and form, while signature
        /// verification later uses only the query string through GetRequestGet.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";

            string extra_common_param = context.Request.Params["body"];
            string total_fee = context.Request.Params["total_fee"];
            string out_trade_no = context.Request.Params["out_trade_no"];
            string trade_no = context.Request.Params["trade_no"];
            string trade_state = context.Request.Params["trade_status"];
            string notify_id = context.Request.Params["notify_id"];
            string sign = context.Request.Params["sign"];
            string seller_id = context.Request.Params["seller_id"];

            // buyer_id is always empty, so every log entry written during this request has an
            // empty Buyer_email.
            string buyer_id = "";// buyer_email

            string url = SaveProscesdsData(extra_common_param, total_fee, out_trade_no, trade_no,
                                    trade_state, notify_id, sign, buyer_id, seller_id
                                    );
            context.Response.ContentEncoding = System.Text.Encoding.UTF8;
            // The redirect runs whether processing succeeded or not; only an exception from
            // SaveProscesdsData stops it, and that exception then leaves the handler.
            context.Response.Redirect(url);
        }

        /// <summary>
        /// 保存付款单处理
        /// </summary>
        /// <returns></returns>
        public string SaveProscesdsData(string extra_common_param, string money,
                                         string out_trade_no, string trade_no, string trade_status,
                                         string notify_id, string sign, string buyer_id, string Seller_id)
        {
            // The success URL is returned only when isSuccess ends true; a failed signature,
            // missing order, empty query string or other trade status all return the fail URL.
            Guid CustomerId = Guid.Empty;
            string busType = "";
            string logProceedsId = "";
            string logOrderId = "";
            string logDbkey = "";
            string appWebUrl = ConfigHelper.GetConfig("utility", "SystemUrl", "AppwebUrl");
            string appShopUrl = ConfigHelper.GetConfig("utility", "SystemUrl", "AppShopUrl");


            string tourl_fail = "";
            string tourl_success = "";
            bool isSuccess = false;

            BraveRel.Model.OrderData orderModel = new BraveRel.Model.OrderData();
            BraveRel.Model.AlipayConfig payConfig = new BraveRel.Model.AlipayConfig();
            BraveRel.Model.CustomerData custModel = new BraveRel.Model.CustomerData();
            Utility.SleepTime(500);
            // The body must hold at least four '|'-separated parts: order id or DRP_ plus customer
            // Guid, proceeds id, database key, and the shop flag. For example
            // "DRP_<guid>|901|k1|False" takes the recharge path with proceeds 901, database k1 and
            // the Client base URL. Fewer parts make the indexing below throw.
            string[] extraParams = extra_common_param.Split('|');
            SortedDictionary<string, string> requestParams = GetRequestGet();
            logOrderId = extraParams[0].ToString();
            logProceedsId = extraParams[1].ToString();
            logDbkey = extraParams[2].ToString();
            string isShop = extraParams[3].ToString();

            //先判断的是不是充值订单
            if (logOrderId.StartsWith("DRP_"))
            {
                busType = "CuDRecharge";
                // The Guid is the text after the DRP_ prefix. The customer's ParentId then selects
                // the seller configuration, where orders use their ManufacturersId instead.
                CustomerId = Transform.TransGuid(logOrderId.Replace("DRP_", ""));
                custModel = new BraveRel.BLL.CustomerData(logDbkey).GetModel(CustomerId);
                // Both URLs stay relative here and get the Shop or Client base prefixed further
                // down.
                tourl_fail = string.Format("/RechargeDeposit.html?orderPayno={0}&topupmoney={1}&flag=0", out_trade_no, money);
                tourl_success = string.Format("/rechargeRecord.html?orderPayno={0}&topupmoney={1}&flag=1", out_trade_no, money);
                // Seller_id goes through EscapeSql so a quote in the returned value is doubled
                // instead of ending the SQL literal.
                payConfig = new BraveRel.BLL.AlipayConfig(logDbkey).GetModel(string.Format("Seller_id='{0}' and isnull(Type,0)=0 and ManufacturersId='{1}'", EscapeSql(Seller_id), custModel.ParentId));
            }
            else
            {
                busType = "OrderProceeds";
                tourl_fail = string.Format("/pay_fail.html?orderPayno={0}&orderId={1}&ordermony={2}", out_trade_no, logOrderId, money);
                tourl_success = string.Format("/pay_success.html?orderPayno={0}&ordermony={1}", out_trade_no, money);
                // long.Parse throws if the order id is not numeric. A missing order leaves
                // payConfig null, which skips the whole verification block and ends at the fail
                // URL.
                orderModel = new BraveRel.BLL.OrderData(logDbkey).GetModel(long.Parse(logOrderId));
                if (orderModel == null)
                {
                    alCore.LogResult("订单不存在" + logOrderId);
                    payConfig = null;
                }
                else
                {
                    payConfig = new BraveRel.BLL.AlipayConfig(logDbkey).GetModel(string.Format("Seller_id='{0}' and isnull(Type,0)=0 and ManufacturersId='{1}'", EscapeSql(Seller_id), orderModel.ManufacturersId));
                }
            }

            // Only the exact text "True" selects the shop base; anything else, including "true",
            // uses the client base.
            if (isShop == "True")
            {
                tourl_fail = appShopUrl + "/Shop" + tourl_fail;
                tourl_success = appShopUrl + "/Shop" + tourl_success;
            }
            else
            {
                tourl_fail = appWebUrl + "/Client" + tourl_fail;
                tourl_success = appWebUrl + "/Client" + tourl_success;
            }

            // Processing needs a non-empty query string for the signature, a seller configuration
            // and an order id. If any is missing, isSuccess stays false and no log entry is
            // written.
            if (requestParams.Count > 0 && payConfig != null && !string.IsNullOrEmpty(extraParams[0].ToString()))
            {
                string sellerId = string.Empty;
                string md5Key = string.Empty;
                if (payConfig != null)
                {
                    md5Key = payConfig.MD5_key;
                    sellerId = payConfig.Seller_id;
                }
                alNotify notify = new alNotify();
                // Verify receives the key-sorted query parameters together with notify_id, sign
                // and the configured MD5 key and seller id.
                if (notify.Verify(requestParams, notify_id, sign, md5Key, sellerId))
                {
                    // Any other trade status after a valid signature writes no log entry and
                    // returns the fail URL.
                    if (trade_status == "TRADE_SUCCESS" || trade_status == "TRADE_FINISHED")
                    {
                        if (busType == "CuDRecharge")
                        {
                            // A previous success entry for this trade_no and proceeds id means the
                            // deposit was already booked. That entry is written by SaveAliPayLog
                            // with this same Code. A repeated return visit is therefore sent to
                            // the success page without adding a second deposit.
                            if (new BraveRel.BLL.AlipayLog(logDbkey).GetModel(string.Format(" trade_no='{0}' and Code='充值成功' and ProceedsId='{1}'", EscapeSql(trade_no), EscapeSql(logProceedsId))) == null)
                            {
                                long proceedsId = long.Parse(logProceedsId);
                                try
                                {
                                    string rawUrl = HttpContext.Current.Request.RawUrl.ToString();
                                    // AddDepositProceeds alone decides isSuccess on this path; a
                                    // false result writes no log entry and leads to the fail URL.
                                    isSuccess = new ProceedsDataBll(logDbkey).AddDepositProceeds(logDbkey, custModel.Id, proceedsId, out_trade_no, money, "支付宝手机网页版充值", "return_rul.ashx", rawUrl);
                                    if (isSuccess)
                                    {
                                        // Failures in cleanup or logging go to HandleException and
                                        // do not undo isSuccess.
                                        try
                                        {
                                            // Removes the pending transaction request for this
                                            // payment number, keyed by the customer's ParentId.
                                            new BraveRel.BLL.TransactionRequestRecord(logDbkey).DeleteByWhere(string.Format(" QuarazoDataId='{0}' and PayMemtNo='{1}' and PayType=0 ", custModel.ParentId, EscapeSql(out_trade_no)));
                                            SaveAliPayLog(custModel.Id, "同步处理" + trade_status, "充值成功", buyer_id, trade_no, out_trade_no, proceedsId.ToString(), money.ToString(), logDbkey, payConfig.ManufacturersId);
                                        }
                                        catch (Exception innerEx)
                                        {
                                            BraveRel.Comm.ExceptionHandler.HandleException(innerEx);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // When booking fails, a failure entry carrying the exception
                                    // text is logged before rethrowing, so the caller's Redirect
                                    // never runs.
                                    SaveAliPayLog(custModel.Id, "同步处理" + trade_status + "—插入付款记录失败" + ex.ToString(), "充值失败", buyer_id, trade_no, out_trade_no, proceedsId.ToString(), money.ToString(), logDbkey, payConfig.ManufacturersId);
                                    BraveRel.Comm.ExceptionHandler.HandleException(ex);
                                    throw;
                                }
                            }
                            else
                            {
                                isSuccess = true;
                            }
                        }
                        else if (new BraveRel.BLL.AlipayLog(logDbkey).GetModel(string.Format(" trade_no='{0}' and Code='支付成功' and ProceedsId='{1}'", EscapeSql(trade_no), EscapeSql(logProceedsId))) == null)
                        {
                            if (orderModel != null)
                            {
                                try
                                {
                                    BraveRel.Model.ProceedsData proceeds = new BraveRel.Model.ProceedsData();
                                    proceeds.Id = long.Parse(logProceedsId);
                                    proceeds.ManufacturersId = payConfig.ManufacturersId;
                                    proceeds.ProceedsType = 1;
                                    // Balance is the customer's Deposit as read at booking time.
                                    proceeds.Balance = new BraveRel.BLL.CustomerData(logDbkey).GetModel(orderModel.CustomerId).Deposit;
                                    proceeds.OrderId = orderModel.Id;
                                    proceeds.Money = Transform.TransDecimal(money);
                                    proceeds.OrderNo = orderModel.OrderNo;
                                    proceeds.CustomerId = orderModel.CustomerId;
                                    proceeds.PaymentNo = out_trade_no;
                                    proceeds.CreateTime = DateTime.Now;
                                    proceeds.CheckTime = DateTime.Now;
                                    proceeds.LogTime = Transform.TransDateTime(DateTime.Now.ToString(), SqlDateTime.MinValue.Value);
                                    proceeds.State = 2;
                                    proceeds.PaymentType = 4;
                                    proceeds.ProceedsInfo = 3;
                                    proceeds.Release = true;
                                    // The paid total is read before UpdateOrderState runs. It is
                                    // passed to that call along with the new proceeds under the
                                    // "add" operation.
                                    decimal paidMoney = GetOrderPaidMoney(logDbkey, proceeds.OrderId);
                                    new ProceedsDataBll(logDbkey).UpdateOrderState(logDbkey, proceeds, paidMoney, "add");
                                    isSuccess = true;
                                    // This success entry is what the duplicate check above finds
                                    // on later returns for the same trade_no and proceeds id.
                                    SaveAliPayLog(orderModel, "同步处理" + trade_status, "支付成功", buyer_id, trade_no, proceeds.PaymentNo, proceeds.Id.ToString(), proceeds.Money.ToString(), logDbkey, payConfig.ManufacturersId);
                                    if (isSuccess)
                                    {
                                        string logContent = string.Format("支付宝手机网页版支付，流水号：{0}，金额：{1}", proceeds.PaymentNo, proceeds.Money);
                                        string rawUrl = HttpContext.Current.Request.RawUrl.ToString();
                                        // AddBillOperationLog sits outside the inner try. A
                                        // failure here reaches the outer catch, which logs a
                                        // failure entry and rethrows after UpdateOrderState has
                                        // already completed.
                                        new BillOperationLogBll(logDbkey).AddBillOperationLog(orderModel.ManufacturersId, orderModel.CustomerId, orderModel.Id, BillType.Order, BillOpType.Payment, "CustomerOrderService", new SystemService().GetAccount(logDbkey, orderModel.CustomerId, 2), rawUrl, logContent);
                                        try
                                        {
                                            new BraveRel.BLL.TransactionRequestRecord(logDbkey).DeleteByWhere(string.Format(" QuarazoDataId='{0}' and PayMemtNo='{1}' and PayType=0 ", orderModel.ManufacturersId, EscapeSql(out_trade_no)));
                                            Dictionary<string, string> smsParams = new Dictionary<string, string>();
                                            // The customer is reloaded so the SMS and notice calls
                                            // get its ManufacturersId, ParentId and Id.
                                            custModel = new BraveRel.BLL.CustomerData(logDbkey).GetModel(orderModel.CustomerId);
                                            smsParams.Add("PaymentNo", proceeds.PaymentNo);
                                            SMSBll smsBll = new SMSBll(logDbkey);
                                            BillNoticeBll noticeBll = new BillNoticeBll(logDbkey);
                                            smsBll.OrderSendSMS_C(custModel.ManufacturersId, custModel.ParentId, "SMSToOneAfterCustomerPayment", orderModel, smsParams);
                                            noticeBll.OrderAddNotice_C(custModel.ManufacturersId, custModel.ParentId, custModel.Id, "SMSToOneAfterCustomerPayment", orderModel, smsParams);
                                        }
                                        catch (Exception innerEx)
                                        {
                                            BraveRel.Comm.ExceptionHandler.HandleException(innerEx);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Mirrors the deposit path: a failure entry with the exception
                                    // text is logged, then the exception is rethrown to the
                                    // caller.
                                    SaveAliPayLog(orderModel, "同步处理" + trade_status + "—插入付款记录失败" + ex.ToString(), "支付失败", buyer_id, trade_no, out_trade_no, logProceedsId, money, logDbkey, payConfig.ManufacturersId);
                                    BraveRel.Comm.ExceptionHandler.HandleException(ex);
                                    throw;
                                }
                            }
                        }
                        else
                        {
                            // An existing success entry means the order payment was already
                            // booked, so only the success URL is returned.
                            isSuccess = true;
                        }
                    }
                }
                else
                {
                    // A failed signature is logged with no order, an empty trade number and
                    // proceeds id "0".
                    SaveAliPayLog(null, "同步处理", "支付失败—/验证成功签名失败", "", "", out_trade_no, "0", money, logDbkey, payConfig.ManufacturersId);
                }
            }

            return isSuccess ? tourl_success : tourl_fail;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal; null passes
        /// through unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Sums Money over the proceeds rows GetMoneyData returns for the order. A null or empty
        /// list gives 0, and rows of 30.00 and 20.50 give 50.50.
        /// </summary>
        public decimal GetOrderPaidMoney(string dbkey, long orderId)
        {
            List<Model.ProceedsData> pdlist = new ProceedsDataBll(dbkey).GetMoneyData(string.Format(" orderId='{0}'", orderId));
            decimal pdNum = 0;
            if (pdlist != null && pdlist.Count > 0)
            {
                for (int i = 0; i < pdlist.Count; i++)
                {
                    pdNum = pdNum + pdlist[i].Money;
                }
            }
            return pdNum;
        }

        /// <summary>
        /// Builds an AlipayLog row from the arguments and adds it. Errors go to HandleException and
        /// are not rethrown, so a failed log write never interrupts payment processing. With a null
        /// order, CustomerId and OrderId are left unset.
        /// </summary>
        public void SaveAliPayLog(BraveRel.Model.OrderData model, string msg, string trade_state, string buyer_email,
                                   string Trade_no, string out_trade_no, string proeccid, string moeny, string dbkey,
                                   Guid ManufacturesId
                                   )
        {
            try
            {
                BraveRel.Model.AlipayLog modeldata = new BraveRel.Model.AlipayLog();
                modeldata.AlipayLogId = Guid.NewGuid();
                if (model != null)
                {
                    modeldata.CustomerId = model.CustomerId;
                    modeldata.OrderId = model.Id;
                }

                modeldata.ManufacturersId = ManufacturesId;
                modeldata.Buyer_email = buyer_email;
                modeldata.Out_trade_no = out_trade_no;
                // Total_amount and Buyer_pay_amount both come from the same money text, and
                // Total_fee keeps that text unconverted.
                modeldata.Total_amount = Transform.TransDecimal(moeny);
                modeldata.Buyer_pay_amount = Transform.TransDecimal(moeny);
                modeldata.Total_fee = moeny;
                modeldata.ProceedsId = Transform.TransInt64(proeccid);
                modeldata.LogDate = DateTime.Now;
                modeldata.Code = trade_state;
                modeldata.Msg = msg;
                modeldata.Trade_no = Trade_no;

                new BraveRel.BLL.AlipayLog(dbkey).Add(modeldata);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 充值存入支付宝日志
        /// </summary>
        public void SaveAliPayLog(Guid CustomerId, string msg, string trade_state, string buyer_email,
                                  string Trade_no, string out_trade_no, string proeccid, string moeny, string dbkey,
                                  Guid ManufacturesId
                                   )
        {
            // Deposit counterpart of the order overload. It fills the same payment fields and also
            // swallows its own errors.
            try
            {
                BraveRel.Model.AlipayLog modeldata = new BraveRel.Model.AlipayLog();
                modeldata.AlipayLogId = Guid.NewGuid();
                modeldata.ManufacturersId = ManufacturesId;

                modeldata.Buyer_email = buyer_email;
                modeldata.Out_trade_no = out_trade_no;
                modeldata.Total_amount = Transform.TransDecimal(moeny);
                modeldata.Buyer_pay_amount = Transform.TransDecimal(moeny);
                modeldata.Total_fee = moeny;
                modeldata.ProceedsId = Transform.TransInt64(proeccid);
                modeldata.LogDate = DateTime.Now;
                modeldata.Code = trade_state;
                modeldata.Msg = msg;
                modeldata.Trade_no = Trade_no;

                new BraveRel.BLL.AlipayLog(dbkey).Add(modeldata);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Copies every query-string key and value into a SortedDictionary, so the parameters reach
        /// Verify ordered by key. Form fields are not included, and an empty query string yields an
        /// empty dictionary.
        /// </summary>
        public SortedDictionary<string, string> GetRequestGet()
        {
            int i = 0;
            SortedDictionary<string, string> sArray = new SortedDictionary<string, string>();
            NameValueCollection coll;
            //Load query string variables into NameValueCollection variable.
            coll = HttpContext.Current.Request.QueryString;

            // Get names of all query string keys into a string array.
            String[] requestItem = coll.AllKeys;

            for (i = 0; i < requestItem.Length; i++)
            {
                sArray.Add(requestItem[i], HttpContext.Current.Request.QueryString[requestItem[i]]);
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
