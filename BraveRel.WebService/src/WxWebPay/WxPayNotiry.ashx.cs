/*
 * Receives WeChat Pay asynchronous payment notifications as an ASP.NET handler and answers each
 * one with an XML return_code/return_msg pair. The raw body is parsed once by GetNotify2Data,
 * which also keeps the raw text in builderstr. The pipe-separated attach field gives a database
 * key, an order or recharge id and a sub-merchant flag. These select the merchant config row whose
 * key is used to parse the body a second time with FromXml. ProcessNotify then confirms the
 * transaction through QueryOrder before SetPaymentResult or CustomerDespitRecharge writes a
 * ProceedsData row, guarded by a PaymentNo duplicate check, logs to WeixPayLog and sends notices.
 * Response.End stops the request at each FAIL or final reply.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using WxPayAPI;
using BraveRel.Model;
using BraveRel.BLL;
using System.Text;
using BraveRel.Comm;
using Com.Alipay;
using BraveRel.Model.Enum;

using System.Data;
using System.Data.SqlTypes;
/// <summary>
/// 微信支付异步通知
/// </summary>
///
namespace BraveRel.WebService.WxWebPay
{
    /// <summary>
    /// Handles one notification per instance, with state carried between methods in builderstr.
    /// </summary>
    public class WxPayNotiryUrl : IHttpHandler
    {
        /// <summary>
        /// Raw notification body, set by GetNotify2Data and read again at the signature parse in
        /// ProcessRequest, so GetNotify2Data must run first.
        /// </summary>
        public StringBuilder builderstr;

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            context.Response.ContentEncoding = System.Text.Encoding.UTF8;

            WxPayAPI.Log Logger = new WxPayAPI.Log();
            Stream s = context.Request.InputStream;
            int count = 0;
            byte[] buffer = new byte[1024];

            StringBuilder builder = new StringBuilder();
            // Reads the whole request body in 1024-byte chunks, decoding each chunk as UTF-8 and
            // appending it.
            while ((count = s.Read(buffer, 0, 1024)) > 0)
            {
                builder.Append(Encoding.UTF8.GetString(buffer, 0, count));
            }
            s.Flush();
            s.Close(); 
            s.Dispose();

            AWxPayData notifyData = new AWxPayData();//接收到的data数据
            AWxPayData res = new AWxPayData();

            // Stays null if parsing fails, but the FAIL branch calls Response.End, so the split
            // values below are read only after a successful parse.
            string[] attach = null;

            try
            {
                //转换数据格式并验证签名
                notifyData = GetNotify2Data(builder);
                // attach is expected as "dbkey|orderid|flag"; for example "k|12345|Y" gives
                // [0]="k", [1]="12345", [2]="Y".
                attach = notifyData.GetValue("attach").ToString().Split('|');
            }
            catch (Exception e)
            {
                //若签名错误，则立即返回结果给微信支付后台
                AWxPayData fail = new AWxPayData();
                fail.SetValue("return_code", "FAIL");
                fail.SetValue("return_msg", e.Message);
                context.Response.Write(fail.ToXml());
                // Response.End stops the request here, so nothing below runs for a body that fails
                // to parse.
                context.Response.End();
            }

            // The converted first segment is used both as the customer-data key and as the
            // database key passed down to every BLL call.
            string funcode = MD5encryption.IntConvertString(attach[0].ToString());
            string dbbase = funcode;
            string orderid = attach[1].ToString();

            // "Y" means the payment went through a sub-merchant; any other value uses the plain
            // AppId lookup below.
            string sub_mch_id = attach[2].ToString();

            string appid = string.Empty; 
            string mchid = string.Empty;
            string key = string.Empty;
            string submchid = string.Empty;

            string clientappId = notifyData.GetValue("appid").ToString();

            BraveRel.Model.WeixPlayConfig weixconfig = null;

            BraveRel.Model.OrderData orderItem = new BraveRel.Model.OrderData();
            BraveRel.Model.CustomerData csitem = new BraveRel.Model.CustomerData();

            string category = "";
            // A "DRP_" prefix marks a deposit recharge whose remainder is a customer Guid; any
            // other id is parsed as an Int64 order id.
            if(orderid.StartsWith("DRP_"))
            {
                //预存款充值
                string cid=orderid.Replace("DRP_", "");
                csitem = new BraveRel.BLL.CustomerData(funcode).GetModel(Transform.TransGuid(cid));
                category = "CuDRecharge";

            }
            else
            {
                ////订单付款
                orderItem = new OrderDataBll(dbbase).GetModel(Transform.TransInt64(orderid.Trim()));
                // A missing order gets a FAIL reply, and Response.End keeps the null order from
                // reaching the customer lookup below.
                if(orderItem==null)
                {
                    ZendaRel.Alipay.alCore.LogResult("1微信获取订单信息失败:" + orderid + ",时间" + DateTime.Now);
                    AWxPayData fail = new AWxPayData();
                    fail.SetValue("return_code", "FAIL");
                    fail.SetValue("return_msg", "订单不存在");
                    context.Response.Write(fail.ToXml());
                    context.Response.End();
                }
                csitem = new BraveRel.BLL.CustomerData(funcode).GetModel(orderItem.CustomerId);
                category = "OrderProceeds";
            }
            string filterstr = string.Empty;
            //存在子商户
            if (sub_mch_id == "Y")
            {
                // In sub-merchant mode the config row is matched by the notification's sub_mch_id
                // and MchType 1; otherwise it is matched by appid and MchType 0. Both filters are
                // also scoped to the customer's ParentId.
                submchid = notifyData.GetValue("sub_mch_id").ToString();
                // Doubling single quotes keeps the notification value inside its quoted literal in
                // the filter text.
                filterstr = string.Format("sub_mch_id='{0}' and ManufacturersId='{1}' and isnull(MchType,0)=1 ", submchid.Replace("'", "''"), csitem.ParentId);

            }
            else
            {
                filterstr = string.Format("AppId='{0}' and ManufacturersId='{1}' and isnull(MchType,0)=0 ", clientappId.Replace("'", "''"), csitem.ParentId);
            }

            weixconfig = new BraveRel.BLL.WeixPlayConfig(dbbase).GetModel(filterstr);

            if (weixconfig != null)
            {
                appid = weixconfig.AppId;
                mchid = weixconfig.MCHID;
                key = weixconfig.Wkey;
                // The sub-merchant id is taken from the config row only for MchType 1; otherwise
                // it is empty, and QueryOrder then sends no sub_mch_id.
                submchid = weixconfig.MchType == 1 ? weixconfig.Sub_mch_id : string.Empty;
            }
            else
            {
                Com.Alipay.Core.LogResult("不存在微信公众支付配置信息w");
            }

            try
            {
                // Parses the same raw body again, this time with the merchant key, which per the
                // comment above also checks the signature. The result res, not notifyData, is what
                // ProcessNotify works on.
                res.FromXml(builderstr.ToString(), key);
            }
            catch (WxPayException ex)
            {
                //若签名错误，则立即返回结果给微信支付后台
                AWxPayData fail = new AWxPayData();
                fail.SetValue("return_code", "FAIL");
                fail.SetValue("return_msg", ex.Message);

                Log.Error(this.GetType().ToString(), "Sign check error : " + fail.ToXml());
                context.Response.Write(fail.ToXml());
                context.Response.End();
            }

            // orderid is passed only for order payments; a recharge passes the customer record
            // instead and uses out_trade_no as its payment number.
            if (category == "OrderProceeds")
            {
                //支付成功的业务处理
                ProcessNotify(res, submchid, appid, mchid, key, orderid, funcode, category, null);
            }
            else if (category == "CuDRecharge")
            {
                //预存款充值
                ProcessNotify(res, submchid, appid, mchid, key, string.Empty, funcode, category, csitem);
            }

        }

        public AWxPayData GetNotify2Data(StringBuilder builder)
        {

            AWxPayData data = new AWxPayData();
            try
            {
                // Keeps the raw body for the keyed parse that ProcessRequest runs once the
                // merchant key is known.
                builderstr = builder;
                data.From2Xml(builder.ToString());//加载xml数据
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // The rethrown exception reaches the catch in ProcessRequest, whose message
                // becomes return_msg in the FAIL reply.
                throw ex;
            }
            return data;
        }

        /// <summary>
        /// 调用call方法通知调用方自己的业务已经执行完毕
        /// </summary>
        /// <param name="data"></param>
        public void ProcessNotify(AWxPayData data, string sub_mch_id, string appid, string mchid, string key, string orderId, string dbbase, string category, BraveRel.Model.CustomerData cuItem)
        {
            // Points to the same object as data; the two names are used interchangeably below.
            AWxPayData notifyData = data;

            //检查支付结果中transaction_id是否存在
            if (!data.IsSet("transaction_id"))
            {
                //若transaction_id不存在，则立即返回结果给微信支付后台
                AWxPayData res = new AWxPayData();
                res.SetValue("return_code", "FAIL");
                res.SetValue("return_msg", "支付结果中微信公众订单号不存在");

                HttpContext.Current.Response.Write(res.ToXml());
                HttpContext.Current.Response.End();
            }

            // transaction_id is the WeChat serial number, used for the server-side query.
            // out_trade_no is the merchant payment number, used as PaymentNo for duplicate
            // detection. total_fee is in fen.
            string transaction_id = notifyData.GetValue("transaction_id").ToString();//微信支付生成的流水号
            string out_trade_no = notifyData.GetValue("out_trade_no").ToString(); //自宿业务生成的订单号

            string total_fee = notifyData.GetValue("total_fee").ToString();//微信支付付款返回的金额

            ExceptionHandler.HandleException(string.Format("付款单号：{0}的付款单正在执行。。。",out_trade_no));
            //查询订单，判断订单真实性
            if (!QueryOrder(transaction_id, sub_mch_id, appid, mchid, key))
            {
                AWxPayData res = new AWxPayData();
                res.SetValue("return_code", "FAIL");
                res.SetValue("return_msg", "订单查询失败");
                Com.Alipay.Core.LogResult(GetType() + "Order query failure : " + res.ToXml() + "w" + sub_mch_id + "___" + appid + mchid);
                HttpContext.Current.Response.Write(res.ToXml());
                HttpContext.Current.Response.End();
                return;
            }

            //查询订单成功
            AWxPayData successres = new AWxPayData();
            successres.SetValue("return_code", "SUCCESS");
            successres.SetValue("return_msg", "OK");
            Com.Alipay.Core.LogResult(GetType() + "order query success : " + successres.ToXml() + "w");
            // Any category other than the two cases writes nothing but still gets the SUCCESS
            // reply.
            switch (category)
            {
                case "OrderProceeds":

                    SetPaymentResult(orderId, dbbase, out_trade_no, total_fee, transaction_id);
                    break;
                case "CuDRecharge":
                    CustomerDespitRecharge(cuItem.Id, dbbase, data.GetValue("out_trade_no").ToString(), total_fee, transaction_id);
                    break;
            }
            Com.Alipay.Core.LogResult("公众号支付成功------------------------------" + dbbase);
            // The SUCCESS reply is written after the business step. SetPaymentResult catches its
            // own exceptions, so an internal failure there still answers SUCCESS.
            HttpContext.Current.Response.Write(successres.ToXml());
            HttpContext.Current.Response.End();

        }

        /// <summary>
        ///  查询订单信息
        /// </summary>
        /// <param name="transaction_id"></param>
        /// <param name="sub_mch_id"></param>
        /// <param name="APPID"></param>
        /// <param name="MCHID"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        private bool QueryOrder(string transaction_id, string sub_mch_id, string APPID, string MCHID, string key)
        {
            // The address of the incoming request is passed to OrderQuery as the IP parameter.
            string ip = HttpContext.Current.Request.UserHostAddress;
            AWxPayData req = new AWxPayData();
            req.SetValue("transaction_id", transaction_id);

            // sub_mch_id is added only when non-blank, which matches a config row of MchType 0
            // producing an empty value.
            if (!string.IsNullOrEmpty(sub_mch_id.Trim()))
            {
                req.SetValue("sub_mch_id", sub_mch_id);
            }

            AWxPayData res = AWxPayApi.OrderQuery(req, APPID, MCHID, key, ip, 6);
            // Returns true only when return_code, result_code and trade_state are all SUCCESS;
            // trade_state is checked with IsSet before it is read.
            if (res.GetValue("return_code").ToString() == "SUCCESS" &&
                res.GetValue("result_code").ToString() == "SUCCESS" &&
                res.IsSet("trade_state") && res.GetValue("trade_state").ToString() == "SUCCESS")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        ///  客户预存款充值
        /// </summary>
        /// <param name="customerId">客户编号</param>
        /// <param name="dbkey">平台编号</param>
        public void CustomerDespitRecharge(Guid customerId, string dbkey, string out_trade_no, string total_fee, string transaction_id)
        {
            // Credits a paid WeChat amount to the customer's deposit once per out_trade_no, then
            // logs it and sends recharge notices.
            CustomerDataBll cdal = new CustomerDataBll(dbkey);
            ProceedsDataBll ppal = new ProceedsDataBll(dbkey);
            BraveRel.Model.CustomerData cuItem = cdal.GetModel(customerId);
            BraveRel.Model.WeixPayLog logItem = new BraveRel.Model.WeixPayLog();
            var wxPaylog = new BraveRel.BLL.WeixPayLog(dbkey);
            logItem.Trade_no = out_trade_no;
            // total_fee is in fen: "1999" becomes 19.99.
            logItem.Total_amount = Math.Round((Transform.TransDecimal(total_fee) / 100), 2);
            logItem.Buyer_code = string.Empty;
            logItem.LogDate = DateTime.Now;
            logItem.Code = "支付成功";
            Utility.SleepTime(500);
            ////是否已经成功过一次
            if (ppal.Exists(string.Format(" PaymentNo='{0}' ", out_trade_no.Trim().Replace("'", "''"))))
            {
                // A PaymentNo already in ProceedsData means this payment was recorded before, so a
                // repeat notification only adds a log row with ProceedsId 0 and leaves the deposit
                // unchanged.
                logItem.WeixPayLogId = Guid.NewGuid();
                logItem.CustomerId = cuItem.Id;
                logItem.OrderId = 0;
                logItem.ProceedsId = 0;
                logItem.Msg = out_trade_no + "支付号已经存在,付款记录不再生成ProceedsData表数据";
                wxPaylog.Add(logItem);
            }
            else
            {
                ProceedsDataBll proceedsal = new ProceedsDataBll(dbkey);

                BraveRel.Model.ProceedsData proItem = new BraveRel.Model.ProceedsData();
                // New balance is the current deposit plus the paid amount: a deposit of 50.00 and
                // total_fee "1999" give 69.99.
                decimal mychgdeposit = cuItem.Deposit + Math.Round(Transform.TransDecimal(total_fee) / 100, 2);

                proItem.Id = GetRandomId.CreateModelId();
                proItem.ManufacturersId = cuItem.ParentId;
                proItem.CustomerId = cuItem.Id;
                proItem.OrderId = 0;
                proItem.OrderNo = string.Empty;
                proItem.BankAccountId = 0;
                proItem.Money = Math.Round(Transform.TransDecimal(total_fee) / 100, 2);
                proItem.PaymentNo = out_trade_no;
                proItem.LogTime = DateTime.Now;
                proItem.CreateTime = DateTime.Now;
                proItem.CheckTime = DateTime.Now; ;
                proItem.State = (int)FundBillState.CheckOK;
                proItem.PaymentType = (int)FundBillType.Weixin;
                proItem.ProceedsInfo = (int)FundBillInfo.Recharge;
                proItem.ProceedsType = (int)FundType.In;
                proItem.Balance = mychgdeposit;
                proItem.Remark = "预存款充值";
                proItem.Release = true;

                LoginData accountview = new AccountBll().GetAccountInfo(cuItem.Id);
                proItem.CreaterId = cuItem.Id;
                proItem.CreaterName = accountview.Account;
                proItem.CheckerId = cuItem.Id;
                proItem.CheckerName = accountview.Account;
                // The log row, record cleanup and notices below run only when UpdateDeposit
                // returns true; a false result leaves no WeixPayLog row from this method.
                bool isDepositUpdated = proceedsal.UpdateDeposit(proItem);

                try
                {
                    if (isDepositUpdated)
                    {
                        logItem.WeixPayLogId = Guid.NewGuid();
                        logItem.CustomerId = cuItem.Id;
                        logItem.OrderId = 0;
                        logItem.ProceedsId = proItem.Id;
                        // proItem.OrderNo was set to string.Empty above, so Msg holds just the
                        // label.
                        logItem.Msg = "充值付款记录" + proItem.OrderNo;
                        logItem.Transaction_id = transaction_id;
                        logItem.ManufacturersId = cuItem.ParentId;
                        wxPaylog.Add(logItem);
                        //删除重复记录
                        BraveRel.BLL.TransactionRequestRecord delbal = new BraveRel.BLL.TransactionRequestRecord(dbkey);
                        // Removes pending transaction request rows for this manufacturer and
                        // payment number with PayType 1.
                        delbal.DeleteByWhere(string.Format(" QuarazoDataId='{0}' and PayMemtNo='{1}' and PayType=1 ", cuItem.ManufacturersId, out_trade_no.Replace("'", "''")));
                        SMSBll smsbll = new SMSBll(dbkey);
                        BillNoticeBll noticebll = new BillNoticeBll(dbkey);
                        Dictionary<string, string> parmDic = new Dictionary<string, string>();
                        parmDic.Add("PaymentNo", proItem.PaymentNo);
                        smsbll.RechargeSendSMS(cuItem.ManufacturersId, cuItem.ParentId, proItem.CustomerId, parmDic);
                        noticebll.RechargeAddNotice(cuItem.ManufacturersId, cuItem.ParentId, cuItem.Id, proItem.CustomerId, proItem.Id, parmDic);
                        // Builds an order with Id 0 and an empty OrderNo only to supply customer
                        // and manufacturer ids to the order-style SMS call.
                        BraveRel.Model.OrderData order = new BraveRel.Model.OrderData();
                        order.Id = 0;
                        order.CustomerId = cuItem.Id;
                        order.ManufacturersId = cuItem.ParentId;
                        order.OrderNo = string.Empty;
                        //发短信和邮箱提醒
                        smsbll.OrderSendSMS_C(cuItem.ManufacturersId, cuItem.ParentId, SMSMsgSign.SMSToCustomerRechagreCheck, order, parmDic);
                    }
                }
                catch (Exception ex)
                {
                    // Failures in logging or notices are recorded but not rethrown, so the deposit
                    // credit stands.
                    ExceptionHandler.HandleException(ex);
                }
            }
        }


        /// <summary>
        /// 支付成功的处理
        /// </summary>
        /// <param name="orderId">订单编号</param>
        /// <param name="dbkey">数据库标识</param>
        /// <param name="out_trade_no">微信支付订单编号</param>
        /// <param name="total_fee">付款金额，单位为分</param>
        public void SetPaymentResult(string orderId, string dbkey, string out_trade_no, string total_fee, string Transaction_id)
        {
            // Records a paid order once per out_trade_no and OrderNo pair, updates the order
            // state, then logs and notifies. Any exception is caught and written to WeixPayLog as
            // a failure.
            var wxPaylog = new BraveRel.BLL.WeixPayLog(dbkey);
            var proceedstal = new ProceedsDataBll(dbkey);
            Guid manufacturersId = Guid.Empty;
            // Stays "0" until a ProceedsData id is generated, so the failure log in the catch
            // block gets 0 if the error happens earlier.
            string proccid = "0";
            BraveRel.Model.OrderData order = null;
            BraveRel.Model.WeixPayLog logItem = new BraveRel.Model.WeixPayLog();
            //1.记录微信接口返回的日志--start
            logItem.Trade_no = out_trade_no;
            logItem.Total_amount = Math.Round((Transform.TransDecimal(total_fee) / 100), 2);
            logItem.Buyer_code = string.Empty;
            logItem.LogDate = DateTime.Now;
            logItem.Code = "支付成功";
            try
            {
                Utility.SleepTime(500);
                // long.Parse throws on a non-numeric orderId, which lands in the outer catch and
                // is written as a failure log.
                order = new BraveRel.BLL.OrderData(dbkey).GetModel(long.Parse(orderId));
                // A null order writes nothing at all, not even a log row.
                if (order != null)
                {
                    ExceptionHandler.HandleException(string.Format("付款单号：{0}，订单号：{1} 付款记录插入方法开始执行。", out_trade_no, order.OrderNo));
                    //是否已经成功过一次
                    if (proceedstal.Exists(string.Format(" PaymentNo='{0}' and OrderNo='{1}' ", out_trade_no.Replace("'", "''"), order.OrderNo)))
                    {
                        // Duplicate detection here uses both PaymentNo and OrderNo, unlike the
                        // recharge path, which uses PaymentNo only.
                        logItem.WeixPayLogId = Guid.NewGuid();
                        logItem.CustomerId = order.CustomerId;
                        logItem.OrderId = order.Id;
                        logItem.ProceedsId = long.Parse(proccid);
                        logItem.Msg = out_trade_no + "付款单号已经存在,付款记录不再生成ProceedsData表";
                        wxPaylog.Add(logItem);
                    }
                    else
                    {

                        BraveRel.Model.CustomerData cuItem = new BraveRel.BLL.CustomerData(dbkey).GetModel(order.CustomerId);
                        decimal proceeMoney = 0;
                        manufacturersId = order.ManufacturersId;

                        BraveRel.Model.ProceedsData proData = new BraveRel.Model.ProceedsData();
                        proData.Id = BraveRel.Comm.GetRandomId.CreateModelId();
                        proData.ProceedsType = (int)FundType.Payment;
                        // For a payment the balance recorded is the customer's current deposit,
                        // read again from the database.
                        proData.Balance = new BraveRel.BLL.CustomerData(dbkey).GetModel(order.CustomerId).Deposit;
                        proData.OrderId = order.Id;
                        proData.ManufacturersId = order.ManufacturersId;
                        proData.Money = Math.Round((Transform.TransDecimal(total_fee) / 100), 2);
                        proData.OrderNo = order.OrderNo;
                        proData.CustomerId = order.CustomerId;
                        proData.PaymentNo = out_trade_no;
                        proData.CreateTime = DateTime.Now;
                        proData.CheckTime = DateTime.Now;
                        // Falls back to SqlDateTime.MinValue if the current time string fails
                        // conversion.
                        proData.LogTime = Transform.TransDateTime(DateTime.Now.ToString(), SqlDateTime.MinValue.Value);
                        proData.State = (int)FundBillState.CheckOK;
                        proData.PaymentType = (int)FundBillType.Weixin;
                        proData.ProceedsInfo = (int)FundBillInfo.Payment;
                        proData.Release = true;
                        proData.Remark = "微信公众号支付";

                        proccid = proData.Id.ToString();
                        proceeMoney = proData.Money;
                        proData.CreaterId = cuItem.Id;
                        proData.CreaterName = cuItem.Account;
                        proData.CheckerId = cuItem.Id;
                        proData.CheckerName = cuItem.Account;
                        // The amount already paid on the order before this payment is passed to
                        // UpdateOrderState, which is called with "add".
                        decimal BeforeOrderPaidMoney = new ProceedsDataBll().GetOrderPaidMoney(dbkey, order.Id, true);
                        if (new ProceedsDataBll(dbkey).UpdateOrderState(dbkey, proData, BeforeOrderPaidMoney, "add"))
                        {
                            // proceeMoney is in yuan here, so this log row's Total_amount is in
                            // yuan.
                            SaveWexPayLog(dbkey, order, "微信公众号支付", "支付成功", "", out_trade_no, proccid, proceeMoney.ToString(), Transaction_id, manufacturersId);
                            try
                            {
                                try
                                {
                                    string msgstr = string.Format("微信公众号付款，流水号：{0}，金额：{1}", proData.PaymentNo, proData.Money);
                                    string url = HttpContext.Current.Request.RawUrl.ToString();
                                    new BillOperationLogBll(dbkey).AddBillOperationLog(order.ManufacturersId, order.CustomerId, order.Id, BillType.Order, BillOpType.OrderProceeds, "CustomerOrderService", new SystemService().GetAccount(dbkey, order.CustomerId, 2), url, msgstr);
                                    //删除重复记录
                                    BraveRel.BLL.TransactionRequestRecord delbal = new BraveRel.BLL.TransactionRequestRecord(dbkey);
                                    delbal.DeleteByWhere(string.Format(" QuarazoDataId='{0}' and PayMemtNo='{1}' and PayType=1 ", order.ManufacturersId, out_trade_no.Replace("'", "''")));
                                }
                                catch { }
                                Dictionary<string, string> parmDic = new Dictionary<string, string>();
                                parmDic.Add("PaymentNo", out_trade_no);
                                SMSBll sms = new SMSBll(dbkey);
                                WXTemplateBll wm = new WXTemplateBll(dbkey);
                                BillNoticeBll noticebl = new BillNoticeBll(dbkey);
                                //发短信和邮箱提醒
                                sms.OrderSendSMS_C(cuItem.ManufacturersId, cuItem.ParentId, SMSMsgSign.SMSToOneAfterCustomerPayment, order, parmDic);
                                noticebl.OrderAddNotice_C(cuItem.ManufacturersId, cuItem.ParentId, cuItem.Id, SMSMsgSign.SMSToOneAfterCustomerPayment, order, parmDic);
                                //微信模板信息，只允许一个模板信息
                                wm.OrderSendTemplateMsg_Staff(cuItem.ManufacturersId, cuItem.ParentId, order, WXTemplateMsgType.OrderCreateCheck, proData);
                            }
                            catch (Exception ex)
                            {
                                ExceptionHandler.HandleException(ex);
                            }

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Here the amount passed is the raw total_fee string, so Total_amount in this
                // failure row is in fen.
                SaveWexPayLog(dbkey, null, "付款记录生成失败" + ex.ToString(), "支付成功", "", out_trade_no, proccid, total_fee, Transaction_id, manufacturersId);
                ExceptionHandler.HandleException(ex);
                return;
            }


        }

        /// <summary>
        /// 保存微信支付日志
        /// </summary>
        /// <param name="dbkey">数据库标识</param>
        public void SaveWexPayLog(string dbkey, BraveRel.Model.OrderData model, string msg, string trade_state, string buyer_email, string Trade_no, string proeccid, string totalfee, string Transaction_id, Guid ManufacturersId)
        {
            // Writes one WeixPayLog row, storing totalfee as given without dividing, so its unit
            // depends on the caller. Any failure is only recorded, never rethrown.
            try
            {
                BraveRel.Model.WeixPayLog logItem = new BraveRel.Model.WeixPayLog();
                logItem.WeixPayLogId = Guid.NewGuid();
                // With no order, as in the failure path, CustomerId and OrderId keep their
                // defaults.
                if (model != null)
                {
                    logItem.CustomerId = model.CustomerId;
                    logItem.OrderId = model.Id;
                }

                logItem.Trade_no = Trade_no;
                logItem.Total_amount = Transform.TransDecimal(totalfee);
                logItem.Buyer_Pay_amount = Transform.TransDecimal(totalfee);
                logItem.Buyer_code = buyer_email;
                // proeccid must be numeric; callers pass "0" or a generated ProceedsData id. A
                // parse error falls into the catch and the row is not saved.
                logItem.ProceedsId = long.Parse(proeccid);
                logItem.LogDate = DateTime.Now;
                logItem.Code = trade_state;
                logItem.Msg = msg;
                logItem.Trade_no = Trade_no;
                logItem.Transaction_id = Transaction_id;
                logItem.ManufacturersId = ManufacturersId;
                new BraveRel.BLL.WeixPayLog(dbkey).Add(logItem);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Returning false makes ASP.NET create a new handler for each request, so the builderstr
        /// instance field is never shared between notifications.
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
