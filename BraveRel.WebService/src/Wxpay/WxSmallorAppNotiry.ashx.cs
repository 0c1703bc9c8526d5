/*
 * Handles WeChat Pay notifications for mini-program and app payments, which arrive as XML, and
 * records each one either as an order payment or as a customer deposit recharge. ProcessRequest
 * reads the body and parses it once without a key through GetNotify2Data, which keeps the raw text
 * in builderstr. It then splits the attach field to find the database, order or account, channel
 * and merchant mode, takes the app id, merchant id and key from configuration, and parses
 * builderstr again with that key. ProcessNotify confirms the payment through QueryOrderData and
 * passes it to SetPaymentResult or CustomerDespitRecharge, and both skip payment numbers that are
 * already stored. Each exit writes a return_code XML reply and ends the response.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.SessionState;


using System.IO;

using BraveRel.Comm;
using BraveRel.BLL;
using BraveRel.Model;
using BraveRel.Model.Enum;

using ZendaRel.Alipay;
using Com.Alipay;
using System.Xml.Serialization;
using WxPayAPI;

namespace BraveRel.WebService.Wxpay
{
    /// <summary>
    /// WxSmallorAppNotiry 的摘要说明
    /// </summary>
    public class WxSmallorAppNotiry : IHttpHandler
    {
        #region 微信返回结果
        /// <summary>
        /// Holds the raw notification body. GetNotify2Data sets it and ProcessRequest reads it
        /// later for the signed parse, so it is only valid after GetNotify2Data has run in the same
        /// request.
        /// </summary>
        public StringBuilder builderstr;
        /// <summary>
        /// Maps the channel field of attach to the label stored as the receipt remark. XCX gives
        /// the mini-program label, APP gives the app label, and any other value gives an empty
        /// string.
        /// </summary>
        public string GetString(string type)
        {
            if (type == "XCX")
            {
                return "微信小程序支付";
            }
            else if (type == "APP")
            {
                return "微信APP支付";
            }
            return string.Empty;
        }

        /// <summary>
        /// Entry point for each notification. attach is split on '|' into five fields: database
        /// key, then order id or DRP_ plus account id, device info, channel (XCX or APP) and a
        /// merchant mode flag. For example, the fields after the database key '1234|dev|XCX|Y' pay
        /// order 1234 through a mini-program under the merchant's own account.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            context.Response.ContentEncoding = Encoding.UTF8;

            new Log();

            System.IO.Stream s = context.Request.InputStream;

            int count = 0;
            byte[] buffer = new byte[1024];
            StringBuilder builder = new StringBuilder();

            // Reads the whole request body into builder in chunks of up to 1024 bytes, stopping
            // when Read returns 0.
            while ((count = s.Read(buffer, 0, 1024)) > 0)
            {
                builder.Append(Encoding.UTF8.GetString(buffer, 0, count));
            }
            s.Flush();
            s.Close();
            s.Dispose();

            string[] attchstr = null;
            AWxPayData notifyData = new AWxPayData();
            AWxPayData NewNotifyData = new AWxPayData();

            #region 异常处理，获取data数据
            // Any exception while parsing the XML or reading attach is answered with FAIL and the
            // exception message. Response.End then aborts the request thread, so the code below
            // does not run.
            try
            {
                notifyData = GetNotify2Data(builder);
                attchstr = notifyData.GetValue("attach").ToString().Split('|');
            }
            catch (Exception ex)
            {
                AWxPayData res = new AWxPayData();

                res.SetValue("return_code", "FAIL");
                res.SetValue("return_msg", ex.Message);
                context.Response.Write(res.ToXml());
                context.Response.End();
            }
            #endregion


            // A non-empty first attach field is converted by MD5encryption.IntConvertString into
            // the database key. An empty field leaves the key empty, and a DRP_ recharge later
            // fills it from the account.
            string strdbname = string.IsNullOrEmpty(attchstr[0]) ? string.Empty : MD5encryption.IntConvertString(attchstr[0].ToString());

            // orderdbname starts equal to strdbname, and the DRP_ branch updates both when it
            // looks up the database name.
            string orderdbname = strdbname;
            string orderId = attchstr[1].ToString();
            string deviceinfo = attchstr[2].ToString();
            string describe = attchstr[3].ToString();
            string action = attchstr[4].ToString();
            string sub_mch_id = string.Empty;
            string appid = string.Empty;
            string mch_id = string.Empty;
            string Key = string.Empty;
            BraveRel.Model.WxSmallPayConfig sconfig = null;
            BraveRel.Model.OrderData order = new BraveRel.Model.OrderData();
            BraveRel.Model.CustomerData cdata = new BraveRel.Model.CustomerData();

            #region 应用
            // These values only select the configuration row below. For APP the row's values
            // replace them, and for the other paths appid, mch_id and Key come from the row.
            string notifyAppId = notifyData.GetValue("appid").ToString();    //小程序唯一ID
            string notifyMchId = notifyData.GetValue("mch_id").ToString();  //微信支付分配的商户号
            string categoryStr = GetString(describe);
            string category = string.Empty;
            #endregion
            // A DRP_ prefix marks a deposit recharge, and the rest of the text is the account id.
            // Any other id is parsed as a 64-bit order id.
            if (orderId.StartsWith("DRP_"))
            {
                string AccountId = orderId.Replace("DRP_", "");
                // When attach gave no database key, the account is loaded by id and its
                // manufacturer's database name is used for the customer and configuration lookups.
                if (string.IsNullOrEmpty(strdbname))
                {
                    AccountBll accountbll = new AccountBll();
                    AccountManager accountmodel = accountbll.GetAccountById(Transform.TransGuid(AccountId));
                    if (accountmodel == null)
                    {
                        AWxPayData res = new AWxPayData();

                        res.SetValue("return_code", "FAIL");
                        res.SetValue("return_msg", "充值账号不存在");
                        context.Response.Write(res.ToXml());
                        context.Response.End();
                    }
                    else
                    {
                        strdbname = accountbll.GetDbName(accountmodel.ManufacturersId);
                        orderdbname = strdbname;
                    }
                }
                cdata = new BraveRel.BLL.CustomerData(strdbname).GetModel(Transform.TransGuid(AccountId));

                category = "CuDRecharge";
            }
            else
            {
                // The order is read from the database named by attach. A missing order is logged
                // and answered FAIL before the customer would be loaded from its CustomerId.
                order = new OrderDataBll(orderdbname).GetModel(Transform.TransInt64(orderId.Trim()));
                if (order == null)
                {
                    ZendaRel.Alipay.alCore.LogResult("1微信获取订单信息失败:" + orderId + ",时间" + DateTime.Now);
                    AWxPayData res = new AWxPayData();

                    res.SetValue("return_code", "FAIL");
                    res.SetValue("return_msg", "订单不存在");
                    context.Response.Write(res.ToXml());
                    context.Response.End();
                }
                cdata = new BraveRel.BLL.CustomerData(strdbname).GetModel(order.CustomerId);
                category = "OrderProceeds";
            }

            // type is 1 for APP and 0 otherwise. The configuration queries compare it with
            // isnull(Type,0).
            int type = 0;

            if (describe == "APP")
            {
                type = 1;
            }

            // action 'Y' selects a merchant's own account. Any other value selects sub-merchant
            // mode, where the sub_mch_id is read from the notification.
            if (action == "Y")
            {
                if (describe == "APP")
                {
                    sconfig = new BraveRel.Model.WxSmallPayConfig();
                    SystemService systemService = new SystemService();
                    // APP configuration is found by the notified app id alone. The first row
                    // supplies the app id, merchant id and key, replacing the notified values.
                    DataTable dt = systemService.GetWxCustomerAppConfigPara(string.Empty, notifyAppId);
                    notifyMchId = dt.Rows[0]["MchId"].ToString();
                    notifyAppId = dt.Rows[0]["AppId"].ToString();
                    string Appkey = dt.Rows[0]["Appkey"].ToString();

                    appid = notifyAppId;
                    mch_id = notifyMchId;
                    Key = Appkey;
                    sub_mch_id = string.Empty;
                }
                if (describe == "XCX")
                {
                    // A mini-program row must match the notified app id and merchant id,
                    // own-merchant mode (MchType 0), the channel type and the customer's ParentId.
                    // Values pass through SqlValue first. If no row matches, appid, mch_id and Key
                    // stay empty.
                    sconfig = new BraveRel.BLL.WxSmallPayConfig(orderdbname).GetModel(string.Format("AppId='{0}' and MCHID='{1}' and isnull(MchType,0)=0 and isnull(Type,0)={2} and ManufacturersId='{3}' ", SqlValue(notifyAppId), SqlValue(notifyMchId), type, cdata.ParentId));
                    if (sconfig != null)
                    {
                        appid = sconfig.AppId;
                        mch_id = sconfig.MCHID;
                        Key = sconfig.Appkey;
                        sub_mch_id = string.Empty;
                    }
                }
            }
            else
            {
                sub_mch_id = notifyData.GetValue("sub_mch_id").ToString();
                // The sub-merchant row is matched on sub_mch_id with MchType 1, the channel type
                // and the customer's ParentId.
                sconfig = new BraveRel.BLL.WxSmallPayConfig(orderdbname).GetModel(string.Format("sub_mch_id='{0}' and isnull(MchType,0)=1 and isnull(Type,0)={1} and ManufacturersId='{2}'", SqlValue(sub_mch_id), type, cdata.ParentId));
                if (sconfig != null)
                {
                    appid = sconfig.AppId;
                    mch_id = sconfig.MCHID;
                    Key = sconfig.Appkey;
                    // The query already requires MchType 1, so the configured Sub_mch_id is what
                    // the order query below sends.
                    sub_mch_id = sconfig.MchType == 1 ? sconfig.Sub_mch_id : string.Empty;
                }
            }

            #region 异常处理，获取data数据   

            try
            {
                // Parses the same raw body a second time, now with the configured key. A
                // WxPayException here, for example from the signature check, is answered FAIL and
                // ends the request.
                NewNotifyData.FromXml(builderstr.ToString(), Key);    //转换数据格式并验证签名
            }
            catch (WxPayException ex)
            {
                AWxPayData res = new AWxPayData();

                res.SetValue("return_code", "FAIL");
                res.SetValue("return_msg", ex.Message);
                context.Response.Write(res.ToXml());
                context.Response.End();
            }
            #endregion

            // Both branches above set category, so exactly one case runs. A recharge passes an
            // empty order id and the loaded customer instead of an order id.
            switch (category)
            {
                case "OrderProceeds":
                    ProcessNotify(NewNotifyData, sub_mch_id, appid, mch_id, Key, orderId, orderdbname, categoryStr, category, null);
                    break;
                case "CuDRecharge":
                    ProcessNotify(NewNotifyData, sub_mch_id, appid, mch_id, Key, string.Empty, orderdbname, categoryStr, category, cdata);
                    break;
            }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal; for example,
        /// O'Neil becomes O''Neil. Null stays null.
        /// </summary>
        private static string SqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 重写FROM XMl
        /// </summary>
        /// <param name="builder"></param>
        public AWxPayData GetNotify2Data(StringBuilder builder)
        {
            AWxPayData data = new AWxPayData();

            try
            {
                // The raw body is stored before parsing so that ProcessRequest can later parse it
                // again with the key. From2Xml takes no key.
                this.builderstr = builder;
                data.From2Xml(builder.ToString());
            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex);

                // The exception is rethrown to ProcessRequest, which turns it into a FAIL reply.
                throw ex;
            }
            return data;
        }

        /// <summary>
        /// Confirms a notified payment with the provider before recording it. The notification must
        /// carry transaction_id, and the query result must show the same out_trade_no and
        /// total_fee. Only then is the order path or the recharge path called.
        /// </summary>
        public void ProcessNotify(AWxPayData data, string sub_mch_id, string appid, string mchid, string key, string orderId, string dbbase, string describe, string category, BraveRel.Model.CustomerData cuItem)
        {
            AWxPayData notifyData = data;

            #region 异常处理

            //检查支付结果中transaction_id是否存在
            if (!data.IsSet("transaction_id"))
            {
                //若transaction_id不存在，则立即返回结果给微信支付后台
                AWxPayData res = new AWxPayData();

                res.SetValue("return_code", "FAIL");
                res.SetValue("return_msg", "支付结果中订单号不存在");
                HttpContext.Current.Response.Write(res.ToXml());

                HttpContext.Current.Response.End();
            }
            #endregion


            //查询订单，判断订单真实性 

            string transaction_id = notifyData.GetValue("transaction_id").ToString();
            // total_fee is a string in the smallest currency unit. It is compared as text with the
            // queried value, so '1999' must equal '1999' exactly.
            string out_trade_no = notifyData.GetValue("out_trade_no").ToString();
            string total_fee = notifyData.GetValue("total_fee").ToString();

            AWxPayData queryData = QueryOrderData(transaction_id, sub_mch_id, appid, mchid, key);
            if (queryData == null
                || Convert.ToString(queryData.GetValue("out_trade_no")) != out_trade_no
                || Convert.ToString(queryData.GetValue("total_fee")) != total_fee)
            {
                AWxPayData res = new AWxPayData();
                res.SetValue("return_code", "FAIL");
                res.SetValue("return_msg", "订单查询失败");
                // The failure is logged together with the sub-merchant, app id and merchant id
                // that the query used.
                Com.Alipay.Core.LogResult(this.GetType().ToString() + "Order query failure : " + res.ToXml() + "w" + sub_mch_id + "___" + appid + mchid);
                HttpContext.Current.Response.Write(res.ToXml());
                HttpContext.Current.Response.End();
                return;
            }

            #region 异常处理
            // The success reply is built here but written only after recording returns.
            AWxPayData returnData = new AWxPayData();
            returnData.SetValue("return_code", "SUCCESS");
            returnData.SetValue("return_msg", "OK");
            #endregion
            switch (category)
            {
                case "OrderProceeds":
                    SetPaymentResult(orderId, dbbase, out_trade_no, total_fee, transaction_id, describe);
                    break;
                case "CuDRecharge":
                    // cuItem is the customer loaded in ProcessRequest. Only its Id is passed on,
                    // and the recharge loads the customer again.
                    CustomerDespitRecharge(cuItem.Id, dbbase, notifyData.GetValue("out_trade_no").ToString(), total_fee, transaction_id);
                    break;
            }

            // SUCCESS is written once the provider query matched. An order payment whose recording
            // throws is answered with FAIL inside SetPaymentResult.
            HttpContext.Current.Response.Write(returnData.ToXml());
            HttpContext.Current.Response.End();
        }


        /// <summary>
        /// Boolean form of QueryOrderData: true when the provider reports the trade as successful.
        /// </summary>
        private bool QueryOrder(string transaction_id, string sub_mch_id, string APPID, string MCHID, string key)
        {
            return QueryOrderData(transaction_id, sub_mch_id, APPID, MCHID, key) != null;
        }

        /// <summary>
        /// Queries the provider by transaction_id, adding sub_mch_id only when it is not blank. The
        /// response is returned only when return_code, result_code and trade_state are all SUCCESS;
        /// any other answer gives null. sub_mch_id must not be null, because it is trimmed.
        /// </summary>
        private AWxPayData QueryOrderData(string transaction_id, string sub_mch_id, string APPID, string MCHID, string key)
        {
            // The caller's host address is passed to OrderQuery together with the credentials.
            string IP = HttpContext.Current.Request.UserHostAddress;

            AWxPayData req = new AWxPayData();
            req.SetValue("transaction_id", transaction_id);
            if (!string.IsNullOrEmpty(sub_mch_id.Trim()))
            {
                req.SetValue("sub_mch_id", sub_mch_id);
            }
            AWxPayData res = AWxPayApi.OrderQuery(req, APPID, MCHID, key, IP, 6);
            if (res.GetValue("return_code").ToString() == "SUCCESS" && res.GetValue("result_code").ToString() == "SUCCESS"
                && Convert.ToString(res.GetValue("trade_state")) == "SUCCESS")
            {
                return res;
            }
            else
            {
                return null;
            }
        }

        #region 预存款充值
        /// <summary>
        /// Credits a customer's deposit for a recharge. After a 500 ms pause, a receipt already
        /// stored under the same PaymentNo marks a repeated notice: only a log entry is added and
        /// the method returns.
        /// </summary>
        public void CustomerDespitRecharge(Guid customerId, string dbkey, string out_trade_no, string total_fee, string transaction_id)
        {
            BraveRel.Model.CustomerData cdata = new CustomerDataBll(dbkey).GetModel(customerId);
            ProceedsDataBll procBll = new ProceedsDataBll(dbkey);

            BraveRel.Model.WeixPayLog pLog = new BraveRel.Model.WeixPayLog();
            BraveRel.BLL.WeixPayLog bll = new BraveRel.BLL.WeixPayLog(dbkey);
            pLog.Trade_no = out_trade_no;
            // Converts total_fee to the main unit with two decimals; for example, '1999' becomes
            // 19.99.
            pLog.Total_amount = Math.Round(Transform.TransDecimal(total_fee) / 100, 2);
            pLog.Buyer_code = string.Empty;
            pLog.LogDate = System.DateTime.Now;
            pLog.Code = "支付成功";

            Utility.SleepTime(500);
            //验证此支付单号是否已经保存
            bool isSave = procBll.Exists(string.Format(" PaymentNo='{0}' ", SqlValue(out_trade_no.Trim())));
            if (isSave)
            {
                // The duplicate log entry carries OrderId and ProceedsId 0, because no receipt is
                // created.
                pLog.WeixPayLogId = Guid.NewGuid();
                pLog.CustomerId = cdata.Id;
                pLog.OrderId = 0;
                pLog.ProceedsId = 0;
                pLog.Msg = out_trade_no + "支付号已经存在,付款记录不再生成ProceedsData表数据";
                bll.Add(pLog);
                return;
            }


            ProceedsDataBll pbll = new ProceedsDataBll(dbkey);
            BraveRel.Model.ProceedsData proced = new BraveRel.Model.ProceedsData();
            // Balance after this recharge, stored on the receipt. For example, a deposit of 50.00
            // plus 19.99 gives 69.99.
            decimal deposit = cdata.Deposit + Math.Round(Transform.TransDecimal(total_fee) / 100, 2);

            proced.Id = GetRandomId.CreateModelId();
            proced.ManufacturersId = cdata.ParentId;
            proced.CustomerId = cdata.Id;
            proced.OrderId = 0;
            proced.OrderNo = string.Empty;
            proced.BankAccountId = 0;
            proced.Money = Math.Round(Transform.TransDecimal(total_fee) / 100, 2);
            proced.PaymentNo = out_trade_no;

            proced.LogTime = System.DateTime.Now;
            proced.CreateTime = System.DateTime.Now;
            proced.CheckTime = System.DateTime.Now;
            proced.State = 2;
            proced.PaymentType = (int)PaymentTypeEnum.WXBarCode;
            proced.ProceedsInfo = (int)ProceedsInfoEnum.BillNotPaidRecharge;
            proced.ProceedsType = (int)ProccedsTypeEnum.TransactionIn;
            proced.Balance = deposit;
            proced.Remark = "预存款充值";
            proced.Release = true;
            AccountBll accountBll = new AccountBll();
            // The customer's login account name is recorded as both creator and checker, next to
            // the customer's own id.
            LoginData login = accountBll.GetAccountInfo(cdata.Id);

            proced.CreaterId = cdata.Id;
            proced.CreaterName = login.Account;
            proced.CheckerId = cdata.Id;
            proced.CheckerName = login.Account;

            //修改预存款
            bool can = pbll.UpdateDeposit(proced);
            // Logging, deletion of the request record and notifications run only when
            // UpdateDeposit returns true. Their exceptions are reported and swallowed, so
            // ProcessNotify still replies SUCCESS. UpdateDeposit itself sits outside this try.
            try
            {
                if (can)
                {
                    pLog.WeixPayLogId = Guid.NewGuid();
                    pLog.CustomerId = cdata.Id;
                    pLog.OrderId = 0;
                    pLog.ProceedsId = proced.Id;
                    // proced.OrderNo is empty here, so the message holds only the fixed text.
                    pLog.Msg = "充值付款记录" + proced.OrderNo;
                    pLog.Transaction_id = transaction_id; 
                    pLog.ManufacturersId = cdata.ParentId;

                    bll.Add(pLog);
                    //充值成功，需要把对象删除
                    new BraveRel.BLL.TransactionRequestRecord(dbkey).DeleteByWhere(string.Format(" QuarazoDataId='{0}' and PayMemtNo='{1}' and PayType=1 ", cdata.ManufacturersId, SqlValue(out_trade_no)));
                    //发短信
                    SMSBll smsBll = new SMSBll(dbkey);
                    BillNoticeBll noticeBll = new BillNoticeBll(dbkey);

                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("PaymentNo", proced.PaymentNo);
                    smsBll.RechargeSendSMS(cdata.ManufacturersId, cdata.ParentId, proced.CustomerId, dic);
                    noticeBll.RechargeAddNotice(cdata.ManufacturersId, cdata.ParentId, cdata.Id, proced.CustomerId, proced.Id, dic);

                    // A placeholder order with Id 0 and the customer's ids is built only to fill
                    // the order-style SMS template for the recharge confirmation.
                    BraveRel.Model.OrderData order = new BraveRel.Model.OrderData();
                    order.Id = 0;
                    order.CustomerId = cdata.Id;
                    order.ManufacturersId = cdata.ParentId;
                    order.OrderNo = string.Empty;

                    smsBll.OrderSendSMS_C(cdata.ManufacturersId, cdata.ParentId, "SMSToCustomerRechagreCheck", order, dic);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }
        #endregion


        /// <summary>
        /// Records an order payment. After a 1 s pause it loads the order and checks whether a
        /// receipt with this PaymentNo already exists. A repeat only adds a log entry. Otherwise a
        /// checked receipt is created and UpdateOrderState applies it to the order, followed by
        /// logs and notifications.
        /// </summary>
        public void SetPaymentResult(string orderId, string dbkey, string out_trade_no, string total_fee, string Transaction_id, string describe)
        {
            BraveRel.BLL.WeixPayLog bll = new BraveRel.BLL.WeixPayLog(dbkey);
            ProceedsDataBll pbll = new ProceedsDataBll(dbkey);
            Guid manufacturersId = Guid.Empty;
            // proeccid stays '0' until a receipt id exists, so logs written before that point
            // carry ProceedsId 0.
            string proeccid = "0";
            decimal totalfee = 0.00M;
            BraveRel.Model.OrderData order = null;
            BraveRel.Model.WeixPayLog pLog = new BraveRel.Model.WeixPayLog();
            pLog.Trade_no = out_trade_no;
            pLog.Total_amount = Math.Round(Transform.TransDecimal(total_fee) / 100, 2);
            pLog.Buyer_code = string.Empty;
            pLog.LogDate = System.DateTime.Now;
            pLog.Code = "支付成功";
            try
            {
                Utility.SleepTime(1000);
                //验证此支付单号是否已经保存
                order = new BraveRel.BLL.OrderData(dbkey).GetModel(long.Parse(orderId));
                bool isSave = pbll.Exists(string.Format(" PaymentNo='{0}' ", SqlValue(out_trade_no.Trim())));
                if (isSave)
                {
                    pLog.WeixPayLogId = Guid.NewGuid();
                    pLog.CustomerId = order.CustomerId;
                    pLog.OrderId = order.Id;
                    pLog.ProceedsId = long.Parse(proeccid);
                    pLog.Msg = out_trade_no + "付款单号已经存在,付款记录不再生成ProceedsData表";

                    bll.Add(pLog);
                }
                if (order != null)
                {
                    if (!isSave)
                    {
                        BraveRel.Model.CustomerData cdata = new BraveRel.BLL.CustomerData(dbkey).GetModel(order.CustomerId);
                        manufacturersId = order.ManufacturersId;
                        BraveRel.Model.ProceedsData proeccfic = new BraveRel.Model.ProceedsData();
                        //生成实收单
                        proeccfic.Id = GetRandomId.CreateModelId();
                        proeccfic.ProceedsType = (int)ProccedsTypeEnum.InFlow;
                        // Balance is the customer's current deposit, read again from the database.
                        proeccfic.Balance = new BraveRel.BLL.CustomerData(dbkey).GetModel(order.CustomerId).Deposit;
                        proeccfic.OrderId = order.Id;
                        proeccfic.ManufacturersId = order.ManufacturersId;
                        // Amount in main units; for example, total_fee '250' gives 2.50. The same
                        // value is later logged as totalfee.
                        proeccfic.Money = Math.Round(Transform.TransDecimal(total_fee) / 100, 2);
                        proeccfic.OrderNo = order.OrderNo;
                        proeccfic.CustomerId = order.CustomerId;
                        proeccfic.PaymentNo = out_trade_no;
                        proeccfic.CreateTime = DateTime.Now;
                        proeccfic.CheckTime = DateTime.Now;
                        //更改付款时间
                        proeccfic.LogTime = Transform.TransDateTime(DateTime.Now.ToString(), System.Data.SqlTypes.SqlDateTime.MinValue.Value);
                        proeccfic.State = (int)ProccedCheckState.Checked;
                        proeccfic.PaymentType = (int)PaymentTypeEnum.WXBarCode;
                        proeccfic.ProceedsInfo = (int)ProceedsInfoEnum.OrderPayment;
                        proeccfic.Release = true;
                        proeccfic.Remark = describe;
                        proeccfic.Transaction_id = Transaction_id;

                        // From this point on, failure logs carry the new receipt id instead of 0.
                        proeccid = proeccfic.Id.ToString();
                        proeccfic.CreaterId = cdata.Id;
                        proeccfic.CreaterName = cdata.Account;
                        proeccfic.CheckerId = cdata.Id;
                        proeccfic.CheckerName = cdata.Account;

                        totalfee = proeccfic.Money;

                        // The amount already paid on the order is read before the new receipt is
                        // applied. It is then passed with the 'add' mode to UpdateOrderState.
                        decimal OrderMoney = new ProceedsDataBll().GetOrderPaidMoney(dbkey, order.Id, true);

                        // Only a true result leads to the success log, the operation log and the
                        // notifications. A false result writes nothing further, and the caller
                        // still replies SUCCESS.
                        if (new ProceedsDataBll(dbkey).UpdateOrderState(dbkey, proeccfic, OrderMoney, "add"))
                        {
                            SaveWexPayLog(dbkey, order, describe, "支付成功", "", out_trade_no, proeccid, totalfee.ToString(), Transaction_id, manufacturersId);

                            //发送短信
                            try
                            {
                                #region 订单操作记录生成

                                // A failure in the operation log or in deleting the pending
                                // transaction request record is logged and does not stop the
                                // notifications.
                                try
                                {
                                    // The operation log text combines the channel label, payment
                                    // number and amount, and the request URL is stored alongside
                                    // it.
                                    string agent = string.Format("{0}，流水号：{1}，金额：{2}", describe, proeccfic.PaymentNo, proeccfic.Money);
                                    string url = HttpContext.Current.Request.RawUrl.ToString();
                                    BillOperationLogBll logBll = new BillOperationLogBll(dbkey);
                                    logBll.AddBillOperationLog(order.ManufacturersId, order.CustomerId, order.Id, BillType.Order, BillOpType.OnlinePayment, "CustomerOrderService", new SystemService().GetAccount(dbkey, order.CustomerId, 2), url, agent);

                                    new BraveRel.BLL.TransactionRequestRecord(dbkey).DeleteByWhere(string.Format(" QuarazoDataId='{0}' and PayMemtNo='{1}' and PayType=1 ", order.ManufacturersId, SqlValue(out_trade_no)));
                                }
                                catch (Exception ex)
                                {
                                    SaveWexPayLog(dbkey, order, "订单操作记录生成失败" + ex.ToString(), "支付成功", "", out_trade_no, proeccid, totalfee.ToString(), Transaction_id, manufacturersId);
                                }

                                #endregion

                                // The customer SMS, customer notice and staff template message all
                                // carry the payment number. A failure in any of them is logged
                                // with the receipt id and does not change the reply.
                                Dictionary<string, string> dic = new Dictionary<string, string>();
                                dic.Add("PaymentNo", out_trade_no);
                                SMSBll smsBll = new SMSBll(dbkey);
                                BillNoticeBll noticeBll = new BillNoticeBll(dbkey);
                                WXTemplateBll wxBll = new WXTemplateBll(dbkey);
                                smsBll.OrderSendSMS_C(cdata.ManufacturersId, cdata.ParentId, "SMSToOneAfterCustomerPayment", order, dic);
                                noticeBll.OrderAddNotice_C(cdata.ManufacturersId, cdata.ParentId, cdata.Id, "SMSToOneAfterCustomerPayment", order, dic);

                                wxBll.OrderSendTemplateMsg_Staff(cdata.ManufacturersId, cdata.ParentId, order, WXTemplateMsgType.PaymentSuccess, proeccfic);
                            }
                            catch (Exception ex)
                            {
                                SaveWexPayLog(dbkey, order, "发送短信或信息推送失败" + ex.ToString(), "支付成功", "", out_trade_no, proeccid, totalfee.ToString(), Transaction_id, manufacturersId);
                                ExceptionHandler.HandleException(ex);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while recording is logged with whatever order and receipt id were
                // known at that point, and FAIL is replied so the notice is sent again.
                SaveWexPayLog(dbkey, order, "付款记录生成失败" + ex.ToString(), "支付成功", "", out_trade_no, proeccid, totalfee.ToString(), Transaction_id, manufacturersId);
                ExceptionHandler.HandleException(ex);
                // This FAIL reply ends the response, so ProcessNotify does not go on to write its
                // SUCCESS reply for this notice.
                AWxPayData res = new AWxPayData();
                res.SetValue("return_code", "FAIL");
                res.SetValue("return_msg", "付款记录生成失败");
                HttpContext.Current.Response.Write(res.ToXml());
                HttpContext.Current.Response.End();
            }
        }

        /// <summary>
        /// 保存微信日志
        /// </summary>
        /// <param name="model">订单对象</param>
        /// <param name="msg">消息</param>
        /// <param name="trade_state">交易状态</param>
        /// <param name="buyer_email">买家邮箱</param>
        public void SaveWexPayLog(string dbkey, BraveRel.Model.OrderData model, string msg, string trade_state, string buyer_email, string Trade_no, string proeccid, string totalfee, string Transaction_id, Guid ManufacturersId)
        {
            // Logging errors are reported and swallowed, so writing a log does not break payment
            // handling. totalfee is already in main units and is stored as both the total and the
            // paid amount. Msg appends it after '___', giving for example 'msg___19.99'.
            try
            {
                BraveRel.Model.WeixPayLog log = new BraveRel.Model.WeixPayLog();
                log.WeixPayLogId = Guid.NewGuid();
                // With a null order, CustomerId and OrderId keep their default values.
                if (model != null)
                {
                    log.CustomerId = model.CustomerId;
                    log.OrderId = model.Id;
                }
                log.Trade_no = Trade_no;
                log.Total_amount = Transform.TransDecimal(totalfee);
                log.Buyer_Pay_amount = Transform.TransDecimal(totalfee);
                log.Buyer_code = buyer_email;
                // proeccid must parse as a long. Callers pass '0' or the receipt id.
                log.ProceedsId = long.Parse(proeccid);
                log.LogDate = System.DateTime.Now;
                log.Code = trade_state;
                log.Msg = msg + "___" + totalfee;
                log.Trade_no = Trade_no;
                log.Transaction_id = Transaction_id;
                log.ManufacturersId = ManufacturersId;

                new BraveRel.BLL.WeixPayLog(dbkey).Add(log);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }
        #endregion

        /// <summary>
        /// Returning false tells ASP.NET not to reuse this handler instance, so builderstr is not
        /// shared between requests.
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
