/*
 * Handles a WeChat Pay payment notification for a mini-program payment and records the payment
 * against a customer's application record. ProcessRequest reads the raw XML body and parses it
 * once without a key, via GetNotify2Data, to read the pipe-separated attach field and the merchant
 * ids. It then picks the app id, merchant id and key for that manufacturer, and parses the body
 * again with that key. ProcessNotify confirms the order through QueryOrder and calls
 * CustomerDespitRecharge before replying SUCCESS or FAIL as XML. The raw body passes from
 * GetNotify2Data to the second parse through the builderstr field, so GetNotify2Data must run
 * first.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using BraveRel.Comm;
using BraveRel.WeixinSDK;
using Newtonsoft.Json;
using WxPayAPI;
using Com.Alipay;

namespace BraveRel.WebService.Wxpay
{
    /// <summary>
    /// WxSmallPayDORBELIANotiry 的摘要说明
    /// </summary>
    public class WxSmallPayDORBELIANotiry : IHttpHandler
    {
        #region 成员变量

        /// <summary>
        /// Permission id passed to NonStandardCheckPower, both when choosing the payment config and
        /// when updating authorization state in CustomerDespitRecharge.
        /// </summary>
        private const long WxSmallPayPowerId = 916L;

        /// <summary>
        /// Set by GetNotify2Data to the raw request body and read again by ProcessRequest for the
        /// keyed parse; it is instance state, so it relies on IsReusable returning false.
        /// </summary>
        public StringBuilder builderstr;
        #endregion

        #region 接口方法

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            //切记不要用Response.Charset 因为它会在返回的头文件中添加多个charset给造成异常
            context.Response.ContentEncoding = System.Text.Encoding.UTF8;

            Log log = new Log();

            //获取通知传过来的信息
            System.IO.Stream s = context.Request.InputStream;
            // Reads the whole request body in 1024-byte chunks, appending each decoded chunk until
            // Read returns 0.
            int count = 0;
            byte[] buffer = new byte[1024];
            StringBuilder builder = new StringBuilder();
            while ((count = s.Read(buffer, 0, 1024)) > 0)
            {
                builder.Append(Encoding.UTF8.GetString(buffer, 0, count));
            }
            s.Flush();
            s.Close();
            s.Dispose();

            // Stays null if parsing fails, but the catch block ends the response, so the indexing
            // below runs only after a successful parse.
            string[] str_attach = null;
            AWxPayData notifyData2 = new AWxPayData();
            AWxPayData notifyData = new AWxPayData();

            try
            {
                notifyData2 = GetNotify2Data(builder);
                str_attach = notifyData2.GetValue("attach").ToString().Split('|');
            }
            catch (Exception ex)
            {
                //若数据解析错误，则立即返回结果给微信支付后台
                AWxPayData res2 = new AWxPayData();
                res2.SetValue("return_code", "FAIL");
                res2.SetValue("return_msg", ex.Message);
                context.Response.Write(res2.ToXml());
                context.Response.End();
            }

            // Attach layout, split on '|': [0] database key (converted by
            // MD5encryption.IntConvertString), [1] customer id, [2] product id, [3] site id, [4]
            // "Y" for the IsSmall branch below; fewer than five segments makes the indexing throw.
            var num = Comm.MD5encryption.IntConvertString(str_attach[0].ToString());
            var dbbase = num;
            var customerId = str_attach[1].ToString();
            var productId = str_attach[2].ToString();
            var siteId = str_attach[3].ToString();
            var IsSmall = str_attach[4].ToString();

            string appid = string.Empty;
            string mchid = string.Empty;
            string Key = string.Empty;
            string sub_mch_id = string.Empty;

            BraveRel.Model.WxSmallPayConfig smallpayment = null;

            // These values are overwritten by the defaults set below, so only a matching
            // WxSmallPayConfig row changes what is finally used.
            appid = notifyData2.GetValue("appid").ToString();
            mchid = notifyData2.GetValue("mch_id").ToString();
            var describe = "微信小程序支付(微信支付申请)";

            var uaccount = new BraveRel.BLL.AccountBll();
            var customergid = Transform.TransGuid(customerId);
            // Default config model; a non-null result from a GetModel call below replaces it.
            smallpayment = new BraveRel.Model.WxSmallPayConfig
            {
                AppId = "YOUR_APPID",
                MCHID = "YOUR_MCHID",
                Appkey = "YOUR_API_KEY",
                Sub_mch_id = "YOUR_MCHID",
                Sub_appid = "YOUR_APPID",
                Sub_appsecret = "YOUR_APP_SECRET",
                State = 1,
                MchType = 0
            };

            // Default credentials used when the manufacturer lacks the permission or no config row
            // matches; sub_mch_id stays empty in that case, so QueryOrder sends none.
            appid = "YOUR_APPID";
            mchid = "YOUR_MCHID";
            Key = "YOUR_API_KEY";
            sub_mch_id = string.Empty;

            var mid = uaccount.GetMIdByDbname(num);
            // The manufacturer id comes from the database key; without the permission the default
            // credentials above are kept.
            if (uaccount.NonStandardCheckPower(mid, WxSmallPayPowerId))
            {
                // "Y" looks up the manufacturer's active config by ManufacturersId; for MchType 0
                // the Sub_appid becomes the app id, otherwise AppId is used.
                if (IsSmall == "Y")
                {
                    smallpayment = new BraveRel.BLL.WxSmallPayConfig(num).GetModel($@"ManufacturersId='{mid}' and State=1 and isnull(Type,0)={0}");
                    if (smallpayment != null)
                    {
                        appid = smallpayment.MchType == 0 ? smallpayment.Sub_appid : smallpayment.AppId;
                        mchid = smallpayment.MCHID;
                        Key = smallpayment.Appkey;
                    }
                }
                else
                {
                    // In this branch the config is matched by the sub_mch_id from the notification
                    // (single quotes doubled) and must have MchType 1; sub_mch_id is kept only
                    // when the row's MchType is 1, and is otherwise cleared.
                    sub_mch_id = notifyData2.GetValue("sub_mch_id").ToString();
                    smallpayment = new BraveRel.BLL.WxSmallPayConfig(dbbase).GetModel($@"sub_mch_id='{sub_mch_id.Replace("'", "''")}' and isnull(MchType,0)=1 and isnull(Type,0)={0} and ManufacturersId='{mid}'");
                    if (smallpayment != null)
                    {
                        appid = smallpayment.AppId;
                        mchid = smallpayment.MCHID;
                        Key = smallpayment.Appkey;
                        sub_mch_id = smallpayment.MchType == 1 ? smallpayment.Sub_mch_id : string.Empty;
                    }
                }
            }

            try
            {
                // Re-parses the stored raw body with the chosen Key; the key selected above must
                // match the one that signed the notification for this to succeed.
                notifyData.FromXml(builderstr.ToString(), Key);
            }
            catch (WxPayException ex)
            {
                //若签名错误，则立即返回结果给微信支付后台
                AWxPayData res = new AWxPayData();
                res.SetValue("return_code", "FAIL");
                res.SetValue("return_msg", ex.Message);
                context.Response.Write(res.ToXml());
                context.Response.End();
            }
            // Reached only when both parses succeeded, because each catch ends the response.
            ProcessNotify(notifyData, sub_mch_id, appid, mchid, Key, dbbase, describe, customergid);
        }

        /// <summary>
        /// Returning false gives each request a fresh handler, so builderstr is never shared
        /// between requests.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 接收从微信支付后台发送过来的数据
        /// </summary>
        /// <param name="builder">微信支付后台返回的数据</param>
        /// <returns>微信支付后台返回的数据, WxPayData对象</returns>
        public AWxPayData GetNotify2Data(StringBuilder builder)
        {
            AWxPayData data = new AWxPayData();
            //转换数据格式
            try
            {

                // Saves the body for the keyed parse in ProcessRequest before attempting the
                // keyless parse.
                this.builderstr = builder;
                data.From2Xml(builder.ToString());
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Logs and rethrows so that ProcessRequest's catch replies FAIL with the exception
                // message.
                throw ex;
            }

            return data;
        }

        /// <summary>
        /// 处理支付结果
        /// </summary>
        /// <param name="data">微信支付后台返回的数据</param>
        public void ProcessNotify(AWxPayData data, string sub_mch_id, string appid, string mchid, string key, string dbbase, string describe, Guid customerId)
        {
            AWxPayData notifyData = data;

            // A missing transaction_id ends the response here, so the reads below always find the
            // key.
            if (!data.IsSet("transaction_id"))
            {
                //若支付结果中transaction_id不存在，则立即返回结果给微信支付后台
                AWxPayData res = new AWxPayData();
                res.SetValue("return_code", "FAIL");
                res.SetValue("return_msg", "支付结果中订单号不存在");
                HttpContext.Current.Response.Write(res.ToXml());
                HttpContext.Current.Response.End();
            }
            string transaction_id = notifyData.GetValue("transaction_id").ToString();
            var out_trade_no = notifyData.GetValue("out_trade_no").ToString();
            var total_fee = notifyData.GetValue("total_fee").ToString();

            //查询订单，判断订单真实性
            if (!QueryOrder(transaction_id, sub_mch_id, appid, mchid, key))
            {
                AWxPayData res = new AWxPayData();
                res.SetValue("return_code", "FAIL");
                res.SetValue("return_msg", "订单查询失败");

                Core.LogResult(GetType() + "Order query failure : " + res.ToXml()+"w"+ sub_mch_id+"___"+ appid+ mchid);
                HttpContext.Current.Response.Write(res.ToXml());
                HttpContext.Current.Response.End();
                return;
            }

            AWxPayData res2 = new AWxPayData();
            res2.SetValue("return_code", "SUCCESS");
            res2.SetValue("return_msg", "OK");
            // The recharge is recorded before SUCCESS is written; an exception inside
            // CustomerDespitRecharge that escapes its own handlers would prevent the SUCCESS
            // reply.
            this.CustomerDespitRecharge(customerId, dbbase, data.GetValue("out_trade_no").ToString(), total_fee, transaction_id);
            HttpContext.Current.Response.Write(res2.ToXml());
            HttpContext.Current.Response.End();
        }

        /// <summary>
        /// 查询订单
        /// </summary>
        /// <param name="transaction_id">微信订单号</param>
        /// <param name="sub_mch_id">子商户号</param>
        /// <returns>订单是否成功</returns>
        private bool QueryOrder(string transaction_id, string sub_mch_id, string APPID, string MCHID, string key)
        {
            string ip = HttpContext.Current.Request.UserHostAddress;
            AWxPayData req = new AWxPayData();
            req.SetValue("transaction_id", transaction_id);
            // Sends sub_mch_id only when it is not blank; in the IsSmall or default path it is
            // empty and is omitted.
            if (!string.IsNullOrEmpty(sub_mch_id.Trim()))
            {
                req.SetValue("sub_mch_id", sub_mch_id);
            }
            // Passes the caller's address and 6 through to AWxPayApi.OrderQuery as given.
            AWxPayData res = AWxPayApi.OrderQuery(req, APPID, MCHID, key, ip, 6);
            // True only when return_code, result_code and trade_state all equal SUCCESS;
            // trade_state is checked with IsSet first because it may be absent on failure
            // responses.
            if (res.GetValue("return_code").ToString() == "SUCCESS" && res.GetValue("result_code").ToString() == "SUCCESS"
                && res.IsSet("trade_state") && res.GetValue("trade_state").ToString() == "SUCCESS")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 会员充值
        /// </summary>
        /// <param name="customerId">会员ID</param>
        /// <param name="out_trade_no">商户订单</param>
        /// <param name="total_fee">支付金额</param>
        /// <param name="transaction_id">微信交易订单号</param>
        public void CustomerDespitRecharge(Guid customerId, string dbkey, string out_trade_no, string total_fee, string transaction_id)
        {
            var WxSmallPayApply_bll = new BraveRel.BLL.WxSmallPayApply();
            var ua_bll = new BraveRel.BLL.AccountBll();
            var WxSmallPayApplyPaidDetail_Sys = new BraveRel.BLL.WxSmallPayApplyPaidDetail_Sys();
            var cdata_bll = new BraveRel.BLL.CustomerDataBll(dbkey);
            var WxSmallPayAuthBll = new BraveRel.BLL.WxSmallPayAuthBll();

            // Waits a random value from 500 to 999 (Random.Next excludes the upper bound) passed
            // to Utility.SleepTime, before the duplicate check below.
            Utility.SleepTime(new Random().Next(500, 1000));
            ExceptionHandler.HandleException($"DORBELIA customerId:{customerId}");
            var customerData = cdata_bll.GetModel(customerId);
            // A missing customer becomes an empty model, so the name, level and account read later
            // take their default values instead of throwing.
            customerData = customerData == null ? new BraveRel.Model.CustomerData() : customerData;

            var dbmid = ua_bll.GetMIdByDbname(dbkey);
            // total_fee is in the smallest currency unit; for example "12345" becomes 123.45 after
            // dividing by 100 and rounding to two places.
            var amount = Math.Round(Transform.TransDecimal(total_fee) / new decimal(100), 2);

            bool rst = false;
            BraveRel.Model.WxSmallPayApply applyMdel = null;
            BraveRel.Model.WxSmallPayApplyPaidDetail_Sys detailModel_sys = new BraveRel.Model.WxSmallPayApplyPaidDetail_Sys();

            // A transaction already in the paid-detail table is not processed again; ProcessNotify
            // still replies SUCCESS to such repeated notifications.
            if (WxSmallPayApplyPaidDetail_Sys.Exists($"TransactionId = '{transaction_id}'"))
            {
                return;
            }

            try
            {
                // Failures while updating authorization state are only logged, so the application
                // record below is still written.
                var power = ua_bll.NonStandardCheckPower(dbmid, WxSmallPayPowerId);
                WxSmallPayAuthBll.UpdateWxSmallPayAuthState(customerId, power, customerData.Account, out_trade_no, amount, transaction_id);
            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex);
            }

            // An existing application for this customer is updated in place; otherwise a new one
            // is created.
            var issetWxSmallPayApply = WxSmallPayApply_bll.Exists($@" QuarazoDataId='{customerId}' ");
            if (issetWxSmallPayApply)
            {
                applyMdel = WxSmallPayApply_bll.GetModel($@" QuarazoDataId='{customerId}' ");
                applyMdel.UpdateTime = System.DateTime.Now;
                applyMdel.HasPaid = true;
                applyMdel.PaymentTime = System.DateTime.Now;
                applyMdel.AgencyName = customerData.CustomerName;
                applyMdel.AgencyLevelNum = customerData.LevelNum;
                applyMdel.AgencyAccount = customerData.Account;
                // Only an application in the 开通成功 or 到期 state counts as a renewal and gets its
                // validity extended and amount accumulated.
                if (applyMdel.State == (int)BraveRel.Model.Enum.WxSamllPaySate.开通成功 || applyMdel.State == (int)BraveRel.Model.Enum.WxSamllPaySate.到期)
                {
                    // An expired end date restarts from now plus one year; an end date still ahead
                    // moves to that date plus one day plus one year.
                    if (DateTime.Now > applyMdel.EffectiveTimeEnd)
                    {
                        applyMdel.EffectiveTimeEnd = DateTime.Now.AddYears(1);
                    }
                    else
                    {
                        applyMdel.EffectiveTimeEnd = applyMdel.EffectiveTimeEnd.AddDays(1).AddYears(1);
                    }
                    applyMdel.State = (int)BraveRel.Model.Enum.WxSamllPaySate.开通成功;
                    applyMdel.PaymentAmount = applyMdel.PaymentAmount + amount;
                    applyMdel.SignedSate = 1;//续费已经签约
                    detailModel_sys.SignedSate = 1;
                    detailModel_sys.EffectiveTimeEnd = applyMdel.EffectiveTimeEnd;
                    detailModel_sys.SettingTime = System.DateTime.Now;
                }
                else
                {
                    // Any other state is reset to 未开通 and the payment amount replaced, not added
                    // to; the detail row gets SqlMinTime dates and SignedSate 0.
                    applyMdel.State = (int)BraveRel.Model.Enum.WxSamllPaySate.未开通;
                    applyMdel.PaymentAmount = amount;
                    detailModel_sys.SignedSate = 0;
                    detailModel_sys.EffectiveTimeEnd = TimeHelper.SqlMinTime;
                    detailModel_sys.SettingTime = TimeHelper.SqlMinTime;
                }
                rst = WxSmallPayApply_bll.Update(applyMdel);
                ExceptionHandler.HandleException($"QuarazoDataId='{customerId}' DORBELIA SYS库中 WxSmallPayApply 更新结果:{rst} 开通状态：{((BraveRel.Model.Enum.WxSamllPaySate)applyMdel.State).ToString()}");
            }
            else
            {
                applyMdel = new BraveRel.Model.WxSmallPayApply();
                applyMdel.Id = GetRandomId.CreateModelId();
                applyMdel.QuarazoDataId = customerId;
                applyMdel.ManufacturersId = dbmid;
                applyMdel.CreateTime = System.DateTime.Now;
                applyMdel.UpdateTime = System.DateTime.Now;
                applyMdel.HasPaid = true;
                applyMdel.PaymentAmount = amount;
                applyMdel.PaymentTime = System.DateTime.Now;
                applyMdel.State = (int)BraveRel.Model.Enum.WxSamllPaySate.未开通;
                applyMdel.EffectiveTimeEnd = TimeHelper.SqlMinTime;
                applyMdel.AgencyName = customerData.CustomerName;
                applyMdel.AgencyLevelNum = customerData.LevelNum;
                applyMdel.AgencyAccount = customerData.Account;
                detailModel_sys.SignedSate = 0;
                detailModel_sys.EffectiveTimeEnd = TimeHelper.SqlMinTime;
                detailModel_sys.SettingTime = TimeHelper.SqlMinTime;
                // Checked again just before Add; if a row appeared since the first check, rst
                // stays false and no detail row or SMS follows.
                if (!WxSmallPayApply_bll.Exists($"QuarazoDataId = '{customerId}'"))
                {
                    rst = WxSmallPayApply_bll.Add(applyMdel);
                    ExceptionHandler.HandleException($"QuarazoDataId={customerId} DORBELIA SYS库中 WxSmallPayApply 新增结果:{rst} 开通状态：{((BraveRel.Model.Enum.WxSamllPaySate)applyMdel.State).ToString()}");
                }
            }

            try
            {
                // rst is true only after a successful Update or Add, so a failed write skips both
                // the paid-detail row and the notification SMS.
                if (rst)
                {
                    detailModel_sys.Id = GetRandomId.CreateModelId();
                    detailModel_sys.ManufacturersId = applyMdel.ManufacturersId;
                    detailModel_sys.QuarazoDataId = applyMdel.QuarazoDataId;
                    detailModel_sys.ApplyId = applyMdel.Id;
                    detailModel_sys.PaymentTime = System.DateTime.Now;
                    detailModel_sys.PaymentAmount = amount;
                    detailModel_sys.SettlementAmount = 0.00M;
                    detailModel_sys.SettlementState = 0;
                    detailModel_sys.TransactionId = transaction_id;
                    detailModel_sys.PayOrderNo = out_trade_no;
                    // Repeats the transaction check before inserting; the SMS below is still sent
                    // even when this insert is skipped or fails.
                    if (!WxSmallPayApplyPaidDetail_Sys.Exists($"TransactionId = '{transaction_id}'"))
                    {
                        rst = WxSmallPayApplyPaidDetail_Sys.Add(detailModel_sys);
                        ExceptionHandler.HandleException($"QuarazoDataId={customerId} 厂家库中 WxSmallPayApplyPaidDetail 新增结果:{rst} 付款金额：{amount}");
                    }

                    try
                    {
                        // Comma-separated phone list from configuration; when it is empty no
                        // message is sent.
                        var WxSmallOpenSMSPhone = BraveRel.Comm.ConfigHelper.GetConfig("utility", "SystemOpen", "WxSmallOpenSMSPhone");
                        if (!String.IsNullOrEmpty(WxSmallOpenSMSPhone))
                        {
                            var ManufacturersModel = new BraveRel.BLL.AccountBll().GetManufacturers(dbmid);
                            string manufacturerName = ManufacturersModel != null ? ManufacturersModel.Name : string.Empty;
                            // For this fixed manufacturer id the name in the message is replaced
                            // with a fixed text.
                            if (dbmid == Guid.Parse("dfe1299b-8f6e-42a9-b925-130ab078723e"))
                            {
                                manufacturerName = "示例电器";
                            }
                            var phoneArr = WxSmallOpenSMSPhone.Split(',');
                            foreach (var phone in phoneArr)
                            {
                                var currentTime = System.DateTime.Now;
                                // "f" is the full date with short time pattern of the current
                                // culture.
                                var showTimestr = currentTime.ToString("f");
                                var paySucMsg = $@"【开通店铺认证】{manufacturerName}旗下的{customerData.CustomerName}经销商于{showTimestr}付款了{amount}元，请确认。";
                                // Blocks on the asynchronous send through .Result; each phone's
                                // outcome is logged separately and a failure does not stop the
                                // loop.
                                if (!new BraveRel.BLL.SMSBll(dbkey).SendSMS(applyMdel.ManufacturersId, customerId, "SMSToWxSmallPayApply", phone, paySucMsg).Result)
                                {
                                    ExceptionHandler.HandleException($"开通店铺认证收款提醒发送到电话{phone}失败！");
                                }
                                else
                                {
                                    ExceptionHandler.HandleException($"开通店铺认证收款提醒发送到电话{phone}成功！");
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // SMS errors are only logged, so they never undo the application or
                        // paid-detail writes above.
                        ExceptionHandler.HandleException(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors while writing the paid-detail row are logged and not rethrown, so
                // ProcessNotify still replies SUCCESS.
                ExceptionHandler.HandleException(ex);
            }
        }
        #endregion
    }
}
