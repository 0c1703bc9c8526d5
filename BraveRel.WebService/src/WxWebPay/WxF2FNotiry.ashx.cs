///<summary>
///微信扫码支付
///</summary>
namespace BraveRel.WebService.WxWebPay
{
    using System;
    using System.Web;
    using WxPayAPI;
    using System.IO;
    using System.Data.SqlTypes;
    using BraveRel.Comm;
    using BraveRel.BLL;
    using BraveRel.Model;
    using System.Text;
    using BraveRel.Model.Enum;
    using System.Collections.Generic;

    /// <summary>
    /// WxF2FNotiry 的摘要说明
    /// </summary>
    public class WxF2FNotiry : IHttpHandler
    {
        /// <summary>
        /// Holds the raw notification body that GetNotify2Data stores. ProcessRequest parses it a
        /// second time with the merchant key once that key has been looked up, so GetNotify2Data
        /// must run before the signature step.
        /// </summary>
        public StringBuilder builderstr;
        /// <summary>
        /// Reads the POSTed XML and splits its attach field on '|'. It finds the merchant
        /// credentials for the category in the third part, checks the signature with that key, and
        /// then hands off to PayNotify.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            // 以"text/plain"形式返回
            context.Response.ContentType = "text/plain";
            // 将HttpResponse对象的Charset属性设置为字符集
            context.Response.ContentEncoding = Encoding.UTF8;

            WxPayAPI.Log log = new WxPayAPI.Log();

            StringBuilder builder = new StringBuilder();
            WxPayData notifyData = new WxPayData();
            string[] param = null;
            //接收从微信后台POST过来的数据，并转换数据格式
            try
            {
                // Reads the request body in 1024-byte chunks until Read returns 0, appending each
                // chunk as UTF-8 text to builder.
                System.IO.Stream s = context.Request.InputStream;
                int count = 0;
                Byte[] buffer = new Byte[1024];
                while ((count = s.Read(buffer, 0, 1024)) > 0)
                {
                    builder.Append(Encoding.UTF8.GetString(buffer, 0, count));
                }

                s.Flush();
                s.Close();
                s.Dispose();

                // GetNotify2Data also assigns builder to builderstr. The signature check further
                // down reads that field.
                notifyData = GetNotify2Data(builder);
                // Example: an attach value of "db1|1001|OrderProceeds|Y" gives param[0]="db1"
                // (database key), param[1]="1001" (order id), param[2]="OrderProceeds" (category)
                // and param[3]="Y" (sub-merchant flag). CuDRecharge also reads a customer Guid
                // from param[4].
                param = notifyData.GetValue("attach").ToString().Split('|');
            }
            catch (Exception ex)
            {
                //若数据错误，则立即返回结果给微信支付后台
                WxPayData res = new WxPayData();
                // A parse failure or a missing attach value is answered at once with return_code
                // FAIL and the exception text. Response.End then stops the request, so the code
                // below does not run.
                res.SetValue("return_code", "FAIL");
                res.SetValue("return_msg", ex.Message);
                context.Response.Write(res.ToXml());
                context.Response.End();
            }
            // Logs the raw body as received, before any signature check.
            Com.Alipay.Core.LogResult(GetType() + "Receive data from WeChat : " + builder + "w");

            WxPayData sendurl = new WxPayData();
            // affid is never assigned, so every category passes Guid.Empty to PayNotify as
            // quarazoDataId.
            Guid affid = Guid.Empty;
            string dbbase = string.Empty;
            string orderId = string.Empty;
            string appid = string.Empty;
            string mchid = string.Empty;
            string key = string.Empty;
            string sub_mch_id = string.Empty;
            BraveRel.Model.CustomerData citem = new BraveRel.Model.CustomerData();
            // Only OrderProceeds and CuDRecharge look up credentials here. For SMSRecharge, appid,
            // mchid, key and sub_mch_id stay empty strings when the signature check and the order
            // query run.
            switch (param[2])
            {
                case "OrderProceeds":
                    dbbase = param[0].ToString();
                    orderId = param[1].ToString();
                    string item = param[3].ToString();
                    string notifyAppid = notifyData.GetValue("appid").ToString();
                    // The order id from attach is trimmed and converted with TransInt64, and the
                    // order is loaded from the database that param[0] names.
                    BraveRel.Model.OrderData odItem = new BraveRel.BLL.OrderDataBll(dbbase).GetModel(BraveRel.Comm.Transform.TransInt64(orderId.Trim()));
                    BraveRel.Model.WeixPlayConfig item2 = null;
                    if (odItem != null)
                    {
                        // With flag "Y", the config is matched on the sub_mch_id from the
                        // notification and MchType 1. Otherwise it is matched on the notification
                        // appid and MchType 0, where isnull treats a NULL MchType as 0. Both
                        // queries are limited to the order's ManufacturersId, and single quotes in
                        // the notification value are doubled so they stay inside the SQL literal.
                        if (item == "Y")
                        {
                            sub_mch_id = notifyData.GetValue("sub_mch_id").ToString();
                            item2 = new BraveRel.BLL.WeixPlayConfig(dbbase).GetModel(string.Format("sub_mch_id='{0}' and isnull(MchType,0)=1 and ManufacturersId='{1}' ", sub_mch_id.Replace("'", "''"), odItem.ManufacturersId));
                        }
                        else
                        {
                            item2 = new BraveRel.BLL.WeixPlayConfig(dbbase).GetModel(string.Format("AppId='{0}' and isnull(MchType,0)=0 and ManufacturersId='{1}'", notifyAppid.Replace("'", "''"), odItem.ManufacturersId));
                        }
                    }
                    else
                    {
                        Com.Alipay.Core.LogResult("获取订单信息失败:" + orderId + "时间：" + System.DateTime.Now);
                    }

                    if (item2 != null)
                    {
                        appid = item2.AppId;
                        mchid = item2.MCHID;
                        key = item2.Wkey;
                        // sub_mch_id is kept only for a sub-merchant config (MchType 1). For any
                        // other config it is cleared, so QueryOrder leaves the sub_mch_id field
                        // out of its request.
                        sub_mch_id = item2.MchType == 1 ? item2.Sub_mch_id : string.Empty;
                    }
                    else
                    {
                        // Without a config, appid, mchid and key keep their empty initial values.
                        Com.Alipay.Core.LogResult("不存在微信支付配置信息w");
                    }
                    break;
                case "CuDRecharge":
                    dbbase = param[0].ToString();
                    orderId = param[1].ToString();
                    // item and notifyAppid are reused here without a new declaration because all
                    // sections of a C# switch share one scope.
                    item = param[3].ToString();
                    notifyAppid = notifyData.GetValue("appid").ToString();
                    string custid = param[4].ToString();
                    // Guid.Parse throws a FormatException when param[4] is not a valid Guid. That
                    // exception is not caught in this method.
                    citem = new BraveRel.BLL.CustomerDataBll(dbbase).GetModel(Guid.Parse(custid));
                    // item1 starts as a new, empty model rather than null. If the customer is not
                    // found, the check below therefore copies that empty model's default
                    // properties instead of logging the missing config.
                    BraveRel.Model.WeixPlayConfig item1 = new BraveRel.Model.WeixPlayConfig();
                    if (citem != null)
                    {
                        if (item == "Y")
                        {
                            sub_mch_id = notifyData.GetValue("sub_mch_id").ToString();
                            // For a deposit recharge, the config is matched against the customer's
                            // ParentId rather than an order's ManufacturersId.
                            item1 = new BraveRel.BLL.WeixPlayConfig(dbbase).GetModel(string.Format("sub_mch_id='{0}' and isnull(MchType,0)=1 and ManufacturersId='{1}' ", sub_mch_id.Replace("'", "''"), citem.ParentId));
                        }
                        else
                        {
                            item1 = new BraveRel.BLL.WeixPlayConfig(dbbase).GetModel(string.Format("AppId='{0}' and isnull(MchType,0)=0 and ManufacturersId='{1}'", notifyAppid.Replace("'", "''"), citem.ParentId));
                        }
                    }

                    if (item1 != null)
                    {
                        appid = item1.AppId;
                        mchid = item1.MCHID;
                        key = item1.Wkey;
                        sub_mch_id = item1.MchType == 1 ? item1.Sub_mch_id : string.Empty;
                    }
                    else
                    {
                        Com.Alipay.Core.LogResult("不存在微信支付配置信息w");
                    }
                    break;
            }

            try
            {
                // Parses the stored body again, this time with the merchant key, so the signature
                // is checked. A WxPayException is answered with FAIL, logged, and the request is
                // ended.
                sendurl.FromXml(builderstr.ToString(), key);
            }
            catch(WxPayAPI.WxPayException ex)
            {
                //若签名错误，则立即返回结果给微信支付后台
                WxPayData res = new WxPayData();
                res.SetValue("return_code", "FAIL");
                res.SetValue("return_msg", ex.Message);
                WxPayAPI.Log.Error(this.GetType().ToString(), "Sign check error7777777 : " + res.ToXml());
                context.Response.Write(res.ToXml());
                context.Response.End();
            }

            // Dispatches on the category. SMSRecharge and CuDRecharge pass param[1], converted
            // with TransInt32, as count. CuDRecharge passes an empty orderId along with the
            // customer loaded above.
            switch (param[2])
            {
                case "OrderProceeds":
                    PayNotify(sendurl, sub_mch_id, appid, mchid, key, orderId, dbbase, param[2], 0, affid, null);
                    break;
                case "SMSRecharge":
                    PayNotify(sendurl, string.Empty, appid, mchid, key, string.Empty, string.Empty, param[2], BraveRel.Comm.Transform.TransInt32(param[1]), affid, null);
                    break;
                case "CuDRecharge":
                    PayNotify(sendurl, sub_mch_id, appid, mchid, key, string.Empty, dbbase, param[2], BraveRel.Comm.Transform.TransInt32(param[1]), affid, citem);
                    break;
                default:
                    break;
            }
        }

        //查询订单
        bool QueryOrder(string transaction_id, string sub_mch_id, string APPID, string MCHID, string key)
        {
            // Asks WeChat Pay for the order by transaction_id, using the given app, merchant and
            // key. It returns true only when return_code, result_code and trade_state are all
            // "SUCCESS". The IsSet test keeps a missing trade_state from being read.
            WxPayData req = new WxPayData();
            req.SetValue("transaction_id", transaction_id);
            //增加特约商户号
            if (!string.IsNullOrEmpty(sub_mch_id.Trim()))
            {
                req.SetValue("sub_mch_id", sub_mch_id);
            }
            WxPayData res = WxPayApi.OrderQuery(req, APPID, MCHID, key, 6);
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
        /*客户预存款自动充值完成,更新客户充值后的余款*/
        public void CustomerDespitRecharge(string orderId, string dbkey, string out_trade_no, string total_fee, string transaction_id, BraveRel.Model.CustomerData citem)
        {

            // Credits a customer's deposit for a confirmed WeChat payment. It writes one
            // WeixPayLog row either way: a duplicate note, or a success row after UpdateDeposit
            // succeeds. It then sends the recharge notifications.
            ProceedsDataBll proBll = new BraveRel.BLL.ProceedsDataBll(dbkey);
            BraveRel.Model.WeixPayLog model = new BraveRel.Model.WeixPayLog();
            BraveRel.BLL.WeixPayLog paybll = new BraveRel.BLL.WeixPayLog(dbkey);
            //记录扫码付款结局
            model.Trade_no = out_trade_no;                                          //交易号
            // total_fee is in the smallest currency unit, so it is divided by 100 and rounded to
            // two places. For example, "1234" becomes 12.34.
            model.Total_amount = (Math.Round(Transform.TransDecimal(total_fee) / 100, 2));               //买家付款金额,总付款金额
            model.Buyer_code = string.Empty;                //买家付款方式码

            model.LogDate = DateTime.Now;                                          //记录创建时间
            model.Code = "支付成功";                              //传送过来的错误代码
            Utility.SleepTime(500);
            // The duplicate test uses PaymentNo alone. A repeated notification for the same
            // out_trade_no only adds a log row and does not credit the deposit again.
            if (proBll.Exists(string.Format(" PaymentNo='{0}' ", out_trade_no.Replace("'", "''"))))        //付款单号已经存在
            {
                model.WeixPayLogId = Guid.NewGuid();
                model.CustomerId = citem.Id;                   //客户ID
                model.OrderId = 0;                          //订单ID                   bigint,
                model.ProceedsId = 0;                        //付款ID                   bigint,
                model.Msg = out_trade_no + "支付号已经存在,付款记录不再生成ProceedsData表数据";
                paybll.Add(model);
            }
            else
            {
                ProceedsDataBll bll = new BraveRel.BLL.ProceedsDataBll(dbkey);
                BraveRel.Model.ProceedsData proc = new BraveRel.Model.ProceedsData();
                // The new balance is the customer's current Deposit plus the paid amount. For
                // example, a Deposit of 50.00 with total_fee "1234" gives 62.34.
                decimal banlance = citem.Deposit + Math.Round(Transform.TransDecimal(total_fee) / 100, 2); //要充入的预存款金额
                proc.Id = GetRandomId.CreateModelId();
                proc.ManufacturersId = citem.ParentId;
                proc.CustomerId = citem.Id;
                proc.OrderId = 0;
                proc.OrderNo = string.Empty;
                proc.BankAccountId = 0;
                proc.Money = Math.Round(Transform.TransDecimal(total_fee) / 100, 2);                  //MonAmount
                proc.PaymentNo = out_trade_no;
                proc.LogTime = System.DateTime.Now;
                proc.CreateTime = System.DateTime.Now;
                proc.CheckTime = System.DateTime.Now;
                proc.State = 2;                       //付款
                proc.PaymentType = 3;             //CAISSE
                proc.ProceedsInfo = 1;          //客户预存款
                proc.ProceedsType = 2;          //充值
                proc.Balance = banlance;
                proc.Remark = "预存款充值";
                proc.Release = true;
                // The customer's login account supplies the creator and checker names, and the
                // customer's own id is used as both creator and checker.
                BraveRel.Model.LoginData logData = new AccountBll().GetAccountInfo(citem.Id);
                proc.CreaterId = citem.Id;
                proc.CreaterName = logData.Account;
                proc.CheckerId = citem.Id;
                proc.CheckerName = logData.Account;
                // Everything below runs only when UpdateDeposit returns true. A false result
                // writes no log row.
                bool isused = bll.UpdateDeposit(proc);
                try
                {
                    if (isused)
                    {
                        model.WeixPayLogId = Guid.NewGuid();
                        model.CustomerId = citem.Id;                   //客户ID
                        model.OrderId = 0;                          //订单ID                   bigint,
                        model.ProceedsId = proc.Id;                        //付款ID                   bigint,
                        model.Msg = "充值付款记录" + proc.OrderNo;
                        model.Transaction_id = transaction_id;             //微信唯一支付号
                        model.ManufacturersId = citem.ParentId;       //商户Id
                        paybll.Add(model);  //统一交易单查询记录

                        ///发送短信通知
                        new BraveRel.BLL.TransactionRequestRecord(dbkey).DeleteByWhere($" QuarazoDataId='{citem.ManufacturersId}' and PayMemtNo='{out_trade_no.Replace("'", "''") }' and PayType=1 ");
                        //付款成功

                        SMSBll bllsms = new SMSBll(dbkey);
                        BillNoticeBll billnotbll = new BillNoticeBll(dbkey);

                        Dictionary<string, string> PType = new Dictionary<string, string>();
                        PType.Add("PaymentNo", proc.PaymentNo);
                        // PType carries the payment number into the SMS and bill-notice templates
                        // for the recharge.
                        bllsms.RechargeSendSMS(citem.ManufacturersId, citem.ParentId, proc.CustomerId, PType);
                        billnotbll.RechargeAddNotice(citem.ManufacturersId, citem.ParentId, citem.Id, proc.CustomerId, proc.Id, PType);

                        // A placeholder order with Id 0 and an empty OrderNo only carries the
                        // customer and merchant ids into OrderSendSMS_C.
                        BraveRel.Model.OrderData order = new BraveRel.Model.OrderData();
                        order.Id = 0;
                        order.CustomerId = citem.Id;
                        order.ManufacturersId = citem.ParentId;
                        order.OrderNo = string.Empty;
                        bllsms.OrderSendSMS_C(citem.ManufacturersId, citem.ParentId, "SMSToCustomerRechagreCheck", order, PType);

                    }
                }
                catch (Exception ex)
                {
                    // Errors in logging or notifications are recorded and swallowed. The deposit
                    // update made before this try block is not undone.
                    ExceptionHandler.HandleException(ex);
                }
            }



        }
        /// <summary>
        /// 如果存在相应的订单，则生成相应的付款记录
        /// </summary>
        public void SetPaymentResult(string orderId, string dbkey, string out_trade_no, string total_fee, string transaction_id)
        {

            // Records a WeChat payment against an existing order. It skips a payment number
            // already stored for that order, otherwise builds a ProceedsData row and lets
            // UpdateOrderState apply it. Every outcome writes a WeixPayLog row.
            BraveRel.BLL.WeixPayLog paybll = new BraveRel.BLL.WeixPayLog(dbkey);
            ProceedsDataBll proBll = new BraveRel.BLL.ProceedsDataBll(dbkey);
            // proceedsid stays "0" until the payment record is built, so log rows written before
            // that point get ProceedsId 0.
            string proceedsid = "0";
            BraveRel.Model.WeixPayLog model = new BraveRel.Model.WeixPayLog();
            //记录扫码付款结局
            model.Trade_no = out_trade_no;                                          //交易号
            model.Total_amount = (Math.Round(Transform.TransDecimal(total_fee) / 100, 2));               //买家付款金额,总付款金额
            model.Buyer_code = string.Empty;                //买家付款方式码

            model.LogDate = DateTime.Now;                                          //记录创建时间
            model.Code = "支付成功";                              //传送过来的错误代码


            BraveRel.Model.OrderData order = null;
            try
            {
                // Int64.Parse throws for a non-numeric orderId, and the outer catch then writes a
                // failure log row.
                order = new BraveRel.BLL.OrderData(dbkey).GetModel(Int64.Parse(orderId));
                Utility.SleepTime(500);
                // Unlike the deposit path, the duplicate test requires both the payment number and
                // this order's OrderNo. If GetModel returned null, reading order.OrderNo throws
                // and the outer catch handles it.
                bool isHaveNo = proBll.Exists(string.Format(" PaymentNo='{0}' and OrderNo='{1}' ", out_trade_no.Replace("'", "''"), order.OrderNo));

                if (isHaveNo)        //付款单号已经存在
                {
                    model.WeixPayLogId = Guid.NewGuid();
                    model.CustomerId = order.CustomerId;                   //客户ID
                    model.OrderId = order.Id;                          //订单ID                   bigint,
                    model.ProceedsId = long.Parse(proceedsid);                        //付款ID                   bigint,
                    model.Msg = out_trade_no + "付款单号已经存在,付款记录不再生成ProceedsData表";
                    paybll.Add(model);
                }

                if (order != null && !isHaveNo)
                {

                    BraveRel.Model.ProceedsData proc = new BraveRel.Model.ProceedsData();
                    proc.Id = GetRandomId.CreateModelId();
                    proc.ProceedsType = 1;                        //1表示付款
                    // Balance is the customer's current Deposit read as is, without adding or
                    // subtracting Money.
                    proc.Balance = new BraveRel.BLL.CustomerData(dbkey).GetModel(order.CustomerId).Deposit;
                    proc.OrderId = order.Id;
                    proc.ManufacturersId = order.ManufacturersId;
                    proc.Money = Math.Round(Transform.TransDecimal(total_fee) / 100, 2);
                    proc.OrderNo = order.OrderNo;
                    proc.CustomerId = order.CustomerId;
                    proc.PaymentNo = out_trade_no;
                    proc.CreateTime = System.DateTime.Now;
                    proc.CheckTime = System.DateTime.Now;
                    // DateTime.Now is turned into a string and parsed back. If parsing fails,
                    // TransDateTime returns SqlDateTime.MinValue.
                    proc.LogTime = Transform.TransDateTime(System.DateTime.Now.ToString(), SqlDateTime.MinValue.Value);
                    proc.State = 2;                       //付款
                    proc.PaymentType = 3;             //CAISSE
                    proc.ProceedsInfo = 3;          //微信二维码自动付款凭证
                    proc.Release = true;

                    proc.Remark = "来自微信支付生成";
                    try
                    {
                        // If loading the customer fails, the error is recorded and creator and
                        // checker stay unset, but the payment is still applied.
                        BraveRel.Model.CustomerData owner = new BraveRel.BLL.CustomerData(dbkey).GetModel(order.CustomerId);
                        proc.CreaterId = order.CustomerId;
                        proc.CreaterName = owner.Account;
                        proc.CheckerId = order.CustomerId;
                        proc.CheckerName = owner.Account;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                    }
                    proceedsid = proc.Id.ToString();
                    // The order's paid amount from GetOrderPaidMoney is passed with the new record
                    // and the "add" mode to UpdateOrderState. Its boolean result chooses between
                    // the success and failure branches.
                    decimal pamentAmount = proBll.GetOrderPaidMoney(dbkey, order.Id, true);
                    if (proBll.UpdateOrderState(dbkey, proc, pamentAmount, "add"))
                    {
                        model.WeixPayLogId = Guid.NewGuid();
                        model.CustomerId = order.CustomerId;                   //客户ID
                        model.OrderId = order.Id;                          //订单ID                   bigint,
                        model.ProceedsId = long.Parse(proceedsid);                        //付款ID                   bigint,
                        model.Msg = "付款记录" + proc.OrderNo;
                        model.Transaction_id = transaction_id;              //微信唯一支付号
                        model.ManufacturersId = order.ManufacturersId;       //商户Id

                        paybll.Add(model);  //统一交易单查询记录

                        string optionConten = string.Format("客户扫微信付款，流水号：{0}，金额：{1}", proc.PaymentNo, proc.Money);
                        try
                        {
                            //操作日志记录。                       
                            BillOperationLogBll opbll = new BillOperationLogBll(dbkey);
                            // The raw URL of the current request is stored in the order's
                            // operation log with the payment number and amount.
                            string url = System.Web.HttpContext.Current.Request.RawUrl.ToString();
                            opbll.AddBillOperationLog(order.ManufacturersId, order.CustomerId, order.Id, BillType.kBTOrder, BillOpType.kBOTOrder_OrderPaid, "wxNotiyrul", proc.CreaterName, url, optionConten);

                            ///发送短信通知

                            new BraveRel.BLL.TransactionRequestRecord(dbkey).DeleteByWhere($" QuarazoDataId='{order.ManufacturersId}' and PayMemtNo='{out_trade_no.Replace("'", "''") }' and PayType=1 ");
                            //付款成功

                            Dictionary<string, string> paymentNo = new Dictionary<string, string>();
                            // The customer is loaded again to supply ManufacturersId and ParentId
                            // for the SMS, bill notice and staff template message below.
                            BraveRel.Model.CustomerData customer = new BraveRel.BLL.CustomerData(dbkey).GetModel(order.CustomerId);
                            paymentNo.Add("PaymentNo", out_trade_no);
                            SMSBll bllsms = new SMSBll(dbkey);
                            BillNoticeBll bllBillNotice = new BillNoticeBll(dbkey);
                            WXTemplateBll bllWXTem = new WXTemplateBll(dbkey);
                            bllsms.OrderSendSMS_C(customer.ManufacturersId, customer.ParentId, "SMSToOneAfterCustomerPayment", order, paymentNo);
                            bllBillNotice.OrderAddNotice_C(customer.ManufacturersId, customer.ParentId, customer.Id, "SMSToOneAfterCustomerPayment", order, paymentNo);
                            bllWXTem.OrderSendTemplateMsg_Staff(customer.ManufacturersId, customer.ParentId, order, WXTemplateMsgType.TP_OrderCustomerPayment, proc);
                        }
                        catch (Exception ex)
                        {

                            ExceptionHandler.HandleException(ex);
                        }
                    }
                    else //付款失败
                    {
                        // The failure row reuses model, so CustomerId and OrderId keep whatever
                        // values they already had.
                        model.WeixPayLogId = Guid.NewGuid();
                        model.ProceedsId = long.Parse(proceedsid);                        //付款ID                   bigint,
                        model.Msg = "生成付款记录生成失败";
                        model.Trade_no = out_trade_no;
                        paybll.Add(model);
                    }

                }

            }
            catch (Exception ex)
            {
                // Any exception in this method ends here. A row is logged with the full exception
                // text, and ProceedsId holds the new record id if the failure came after it was
                // assigned.
                model.WeixPayLogId = Guid.NewGuid();
                model.ProceedsId = long.Parse(proceedsid);                        //付款ID                   bigint,
                model.Msg = "付款记录生成失败" + ex.ToString();
                model.Trade_no = out_trade_no;
                paybll.Add(model);
                ExceptionHandler.HandleException(ex);
            }

        }





        /// <summary>
        /// 如果存在合法的充值订单，并且支付成功则生成充值记录
        /// </summary>
        public void SaveSMSRecharge(string out_trade_no, string total_fee, int count, Guid quarazoDataId, string transaction_id)
        {
            // Buys SMS credit for the account given by quarazoDataId. The business objects here
            // take no database key. If the account is missing, the method returns without writing
            // anything.
            BraveRel.BLL.WeixPayLog_Sys paybll_sys = new BraveRel.BLL.WeixPayLog_Sys();
            SMSRechargeBll rebll = new BraveRel.BLL.SMSRechargeBll();
            BraveRel.BLL.AccountBll bllAct = new BraveRel.BLL.AccountBll();
            BraveRel.Model.LoginData accountInfo = bllAct.GetAccountInfo(quarazoDataId);
            if (accountInfo == null)
                return;
            // Converts total_fee to currency units the same way as the other paths. For example,
            // "500" becomes 5.00.
            decimal amount = Math.Round(Transform.TransDecimal(total_fee) / 100, 2);                  //购买金额
            BraveRel.Model.WeixPayLog_Sys sys = new BraveRel.Model.WeixPayLog_Sys()
            {
                WeixPayLogId = System.Guid.NewGuid(),
                ManufacturersId = accountInfo.ManufacturersId,
                CustomerId = quarazoDataId,
                OrderNo = out_trade_no,
                Buyer_code = string.Empty,
                Buyer_Pay_amount = amount,
                Total_amount = amount,                 
                Trade_no = out_trade_no,
                LogDate = System.DateTime.Now,
                Code = "支付成功",
                Transaction_id = transaction_id,
                ProceedsId = 0,
                CreateTime = System.DateTime.Now
            };
            try
            {
                //付款成功，添加充值记录
                BraveRel.Model.SMSRecharge smsdata = new BraveRel.Model.SMSRecharge()
                {
                    Id = System.Guid.NewGuid(),
                    ManufacturersId = accountInfo.ManufacturersId,
                    CustomerId = quarazoDataId,
                    InvoiceRecordId = Guid.Empty,
                    SMSOrderNo = out_trade_no,                                                                         //短信平台单号，为订单号
                    RechargeMoney = amount,
                    RechargeQty = count,
                    Creater = accountInfo.Account,
                    CreatedDate = System.DateTime.Now,
                    State = 1,
                    InvoiceState = 0,
                    Release = true

                };
                // A successful recharge writes the system log row. A false result writes nothing.
                if (rebll.RechargeAndUpdateBalance(smsdata))
                {
                    sys.Msg = "付款记录" + sys.OrderNo;
                    paybll_sys.Add(sys);
                }
            }
            catch (Exception ex)
            {
                sys.Msg = "付款记录生成失败" + ex.ToString();
                paybll_sys.Add(sys);
                ExceptionHandler.HandleException(ex);
                // Unlike the other two handlers, this one rethrows after logging. PayNotify then
                // never writes its SUCCESS reply.
                throw;
            }


        }

        /// <summary>
        /// 支付结果通用通知
        /// </summary>
        /// <param name="data"></param>
        public void PayNotify(WxPayData data, string sub_mch_id, string appid, string mchid, string key, string orderId, string dbbase, string category, int count, Guid quarazoDataId, BraveRel.Model.CustomerData cuItem)
        {
            // Requires a transaction_id and confirms the payment with QueryOrder before calling
            // the handler for the category. Only after that does it write the SUCCESS XML and end
            // the response. The early returns only log their FAIL text and write nothing to the
            // response.
            WxPayData notifyData = data;
            WxPayData res = new WxPayData();
            // out_trade_no and total_fee are read before the transaction_id check.
            string out_trade_no = notifyData.GetValue("out_trade_no").ToString();           //交易号
            string total_fee = notifyData.GetValue("total_fee").ToString();                  //付款金额

            //监测API返回的通信标识
            if (!notifyData.IsSet("transaction_id"))
            {
                res.SetValue("return_code", "FAIL");
                res.SetValue("return_msg", "支付结果中微信订单号不存在");
                Com.Alipay.Core.LogResult(GetType() + "支付结果中微信订单号不存在 " + res.ToXml() + "w");
                return;
            }
            string transaction_id = notifyData.GetValue("transaction_id").ToString();       //微信支付订单号
            // A confirmed trade_state from WeChat's order query is required before any database
            // change is made.
            bool isQuery = QueryOrder(transaction_id, sub_mch_id, appid, mchid, key);
            if (isQuery == false)
            {
                res.SetValue("return_code", "FAIL");
                res.SetValue("return_msg", "订单查询失败");
                Com.Alipay.Core.LogResult(GetType() + "Or订单查询失败 " + transaction_id + "__" + sub_mch_id + "__" + appid + "_" + mchid + "w");
                return;
            }
            // SUCCESS is set before the handler runs. It is still sent when SetPaymentResult or
            // CustomerDespitRecharge log a failure, because those methods catch their own
            // exceptions.
            res.SetValue("return_code", "SUCCESS");
            res.SetValue("return_msg", "OK");

            switch (category)
            {
                case "OrderProceeds":
                    SetPaymentResult(orderId, dbbase, notifyData.GetValue("out_trade_no").ToString(), total_fee, transaction_id);
                    break;
                case "SMSRecharge":
                    SaveSMSRecharge(notifyData.GetValue("out_trade_no").ToString(), total_fee, count, quarazoDataId, transaction_id);
                    break;
                case "CuDRecharge":
                    CustomerDespitRecharge(orderId, dbbase, notifyData.GetValue("out_trade_no").ToString(), total_fee, transaction_id, cuItem);
                    break;
                default:
                    break;
            }
            // Response.End finishes the request after the reply XML is written.
            HttpContext.Current.Response.Write(res.ToXml());
            HttpContext.Current.Response.End();

        }
        /// <summary>
        /// 签名值校验并返回通用通知数据
        /// </summary>
        /// <param name="builder"></param>
        /// <returns></returns>
        public WxPayData GetNotify2Data(StringBuilder builder)
        {
            // Parses the body with From2Xml and no key. The signature is checked later, by FromXml
            // with the merchant key. Parse errors are logged and swallowed, and the possibly empty
            // data is still returned.
            WxPayData data = new WxPayData();
            try
            {
                // builderstr is assigned before parsing, so it is set even when parsing fails.
                builderstr = builder;
                //转换数据格式
                data.From2Xml(builder.ToString());

                WxPayAPI.Log.Info(this.GetType().ToString(), "Check sign success2w");

            }
            catch (Exception ex)
            {
                Com.Alipay.Core.LogResult(this.GetType() + "签名失败");
                ExceptionHandler.HandleException(ex);
            }
            return data;
        }

        /// <summary>
        /// Returning false makes ASP.NET create a new handler for each request, so builderstr is
        /// not shared between requests.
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
