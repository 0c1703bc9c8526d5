/*
 * Talks to the WeChat Pay gateway on behalf of one manufacturer: refunds, registering
 * profit-sharing receivers, querying the ratio and unsplit amount, splitting a payment and
 * finishing a split. Every public gateway method repeats the same sequence: load the
 * manufacturer's active pay configuration of type SPZF, pick credentials by MchType, call the
 * WxPayAPI wrapper, then map return_code/result_code onto a ReturnData. Results are never thrown.
 * Each outcome, including a missing configuration or a caught exception, comes back as ReturnData
 * with Result set to true only on success. Receiver registration also writes local records so a
 * repeated request for the same receiver ends early without calling the gateway.
 */
using System;
using System.Collections.Generic;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using WxPayAPI;
using Newtonsoft.Json;

namespace BraveRel.BLL
{
    /// <summary>
    /// Holds only the database key; each gateway call rebuilds its own configuration and API
    /// objects from it, so calls do not depend on one another's state.
    /// </summary>
    public class WXPayBll
    {
        /// <summary>
        /// Re-created inside the methods that use it with the current _dbKey, so any value left
        /// from a previous call is overwritten before use.
        /// </summary>
        private DistributionMemberBll distributionMemberBll = null;
        /// <summary>
        /// Database key passed to every data-access object built here (pay configuration,
        /// distribution members, receiver records).
        /// </summary>
        private string _dbKey = "";
        public WXPayBll(string dbkey)
        {
            _dbKey = dbkey;
        }


        public ReturnData WxRefund(Guid mid, Guid quarazoId, string transaction_id, string out_refund_no, string orderMoney, string refundMoney, string des)
        {
            // The failure text is set up front so that any path leaving without an explicit
            // message still reports a failed call; Result is only ever set to true on success
            // branches.
            ReturnData resultData = new ReturnData
            {
                Message = "调用失败"
            };
            try
            {
                BraveRel.Model.WxSmallPayConfig wxPayConfigItem = null;
                //微信接口通知URL                
                string NotifyUrl = ConfigHelper.GetConfig("utility", "SystemUrl", "wxRefundUrl");

                // All credential variables start empty so that fields the chosen merchant mode
                // does not fill are still sent as empty strings rather than null.
                string appId = string.Empty;
                string sub_appid = string.Empty;
                string mch_id = string.Empty;
                string sub_mch_id = string.Empty;
                string key = string.Empty;
                //获取厂商支付配置
                wxPayConfigItem = new WxSmallPayConfig(_dbKey).GetModel(string.Format("ManufacturersId='{0}' and State=1 and isnull(Type,0)={1}", quarazoId, (int)PayType.SPZF));
                // No active configuration row (State=1, Type null-or-SPZF) for this manufacturer
                // means no credentials, so the call stops before touching the gateway.
                if (wxPayConfigItem == null)
                {
                    resultData.Message = "缺少微信支付配置";
                    return resultData;
                }
                // In mode pt the merchant acts directly: the mini-program app id is taken from
                // Sub_appid and no sub-merchant is used. In the other mode the configured AppId
                // and MCHID belong to the parent merchant, and Sub_mch_id/Sub_appid name the
                // merchant actually being refunded.
                if (wxPayConfigItem.MchType == (int)WxMchType.pt)
                {
                    mch_id = wxPayConfigItem.MCHID;
                    appId = wxPayConfigItem.Sub_appid;
                    key = wxPayConfigItem.Appkey;
                }
                else
                {
                    mch_id = wxPayConfigItem.MCHID;
                    appId = wxPayConfigItem.AppId;
                    sub_mch_id = wxPayConfigItem.Sub_mch_id;
                    sub_appid = wxPayConfigItem.Sub_appid;
                    key = wxPayConfigItem.Appkey;
                }

                // Request parameters for the refund; amounts are passed through as the caller's
                // strings, so their unit and format are whatever the caller supplies.
                WxPayData data = new WxPayData();
                data.SetValue("out_refund_no", out_refund_no);
                data.SetValue("total_fee", orderMoney);
                data.SetValue("refund_fee", refundMoney);
                // notify_url is only added when configured, so the gateway receives no empty
                // callback address.
                if (!string.IsNullOrEmpty(NotifyUrl))
                {
                    data.SetValue("notify_url", NotifyUrl);
                }
                data.SetValue("appid", appId);
                data.SetValue("mch_id", mch_id);
                // In mode pt these two are still set, with empty values, because the variables
                // were initialised to string.Empty.
                data.SetValue("sub_appid", sub_appid);
                data.SetValue("sub_mch_id", sub_mch_id);
                data.SetValue("transaction_id", transaction_id);
                data.SetValue("refund_desc", des);

                // Credentials are passed separately from the data because the wrapper uses them
                // for the call itself; 6 is passed through unchanged as the wrapper's last
                // argument.
                WxPayData openPayResult = WxPayApi.Refund(data, appId, mch_id, key, 6);
                // Both codes must be SUCCESS: return_code reflects the communication, result_code
                // the business outcome, so a delivered but rejected refund still falls to the else
                // branch.
                if (openPayResult.GetValue("return_code").ToString() == "SUCCESS" && openPayResult.GetValue("result_code").ToString() == "SUCCESS")
                {
                    resultData.Result = true;
                    resultData.Message = "退款成功";
                    return resultData;
                }
                else
                {
                    // When the gateway reports an err_code, its description is the more specific
                    // reason; otherwise return_msg explains a communication-level failure.
                    if (openPayResult.GetValue("err_code") != null)
                    {
                        resultData.Message = openPayResult.GetValue("err_code_des").ToString();
                    }
                    else
                    {
                        resultData.Message = openPayResult.GetValue("return_msg").ToString();
                    }
                    return resultData;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one raised while reading a response field that is
                // absent, is logged through ExceptionHandler and reported as a generic call error.
                resultData.Message = "调用出错";
                ExceptionHandler.HandleException(ex);
            }
            return resultData;
        }

        /// <summary>
        /// Registers a distribution member, looked up by customer id, as a profit-sharing receiver.
        /// Only type 1 is handled: any other type leaves the receiver unset and returns "无效的分账方". A
        /// member already flagged IsWxReceiver returns success without a gateway call.
        /// </summary>
        public ReturnData WxProfitsharingAddReceiver(Guid mid, Guid quarazoId, Guid customerId, int type = 1)
        {
            ReturnData resultData = new ReturnData
            {
                Message = "调用失败"
            };
            try
            {
                WxPayAPI.Profitsharing profit = null;
                AddReceivers receiversModel = null;
                Model.DistributionMember disModel = null;
                // Created per call because the member record may be updated after a successful
                // registration.
                distributionMemberBll = new DistributionMemberBll(_dbKey);
                // Same configuration lookup as the other gateway calls; without it the
                // Profitsharing client cannot be built.
                BraveRel.Model.WxSmallPayConfig wxPayConfigItem = new WxSmallPayConfig(_dbKey).GetModel(string.Format("ManufacturersId='{0}' and State=1 and isnull(Type,0)={1}", quarazoId, (int)PayType.SPZF));
                if (wxPayConfigItem == null)
                {
                    resultData.Message = "缺少微信支付配置";
                    return resultData;
                }

                if (type == 1)
                {
                    // Only an audited (Pass), released member for this customer qualifies; no
                    // match leaves receiversModel null and ends in "无效的分账方".
                    disModel = distributionMemberBll.GetModel(string.Format("CustomerId='{0}' AND AuditState={1} AND Release=1", customerId, (int)AuditStateEnum.Pass));
                    if (disModel != null)
                    {
                        // The local flag avoids asking the gateway to add a receiver it already
                        // has; this path reports success.
                        if (disModel.IsWxReceiver)
                        {
                            resultData.Result = true;
                            resultData.Message = "已经是微信收账方";
                            return resultData;
                        }
                        // The member's mini-program open id becomes the receiver account, with the
                        // fixed type and relation from GetDistribution.
                        receiversModel = GetDistribution(disModel.WXSmallOpenId);
                    }
                }
                if (receiversModel == null)
                {
                    resultData.Message = "无效的分账方";
                    return resultData;
                }
                // Mode pt builds the client from MCHID, Sub_appid and Appkey only; the other mode
                // also passes Sub_mch_id and the parent AppId, mirroring the credential choice in
                // WxRefund.
                if (wxPayConfigItem.MchType == (int)WxMchType.pt)
                {
                    profit = new WxPayAPI.Profitsharing(wxPayConfigItem.MCHID, wxPayConfigItem.Sub_appid, wxPayConfigItem.Appkey);
                }
                else
                {
                    profit = new WxPayAPI.Profitsharing(wxPayConfigItem.MCHID, wxPayConfigItem.Sub_mch_id, wxPayConfigItem.AppId, wxPayConfigItem.Sub_appid, wxPayConfigItem.Appkey);
                }
                WxPayData openPayResult = profit.AddProfitsharingReceiver(receiversModel);
                if (openPayResult.GetValue("return_code").ToString() == "SUCCESS" && openPayResult.GetValue("result_code").ToString() == "SUCCESS")
                {
                    // Marking the member only after the gateway accepted the receiver keeps the
                    // flag in step with the gateway, so the next call short-circuits at the
                    // IsWxReceiver check.
                    if (type == 1)
                    {
                        if (disModel != null)
                        {
                            disModel.IsWxReceiver = true;
                            distributionMemberBll.Update(disModel);
                        }
                    }
                    resultData.Message = "申请成功";
                    resultData.Result = true;
                    return resultData;
                }
                else
                {

                    // Unlike WxRefund there is no return_msg fallback here; the message comes from
                    // err_code_des alone.
                    resultData.Message = openPayResult.GetValue("err_code_des").ToString();
                    return resultData;
                }
            }
            catch (Exception ex)
            {
                resultData.Message = "调用出错";
                ExceptionHandler.HandleException(ex);
            }
            return resultData;
        }

        /// <summary>
        /// Open-id variant: loads the configuration and hands it to WxProfitsharingAddReceiverBase,
        /// which does the duplicate check, gateway call and local bookkeeping.
        /// </summary>
        public ReturnData WxProfitsharingAddReceiver(Guid mid, Guid quarazoId, string openId, string dataId, int type = 1)
        {
            ReturnData resultData = new ReturnData
            {
                Message = "调用失败"
            };

            // This lookup sits outside any try block, so an exception from it reaches the caller
            // instead of becoming "调用出错".
            BraveRel.Model.WxSmallPayConfig wxPayConfigItem = new WxSmallPayConfig(_dbKey).GetModel(string.Format("ManufacturersId='{0}' and State=1 and isnull(Type,0)={1}", quarazoId, (int)PayType.SPZF));
            if (wxPayConfigItem == null)
            {
                resultData.Message = "缺少微信支付配置";
                return resultData;
            }

            resultData = WxProfitsharingAddReceiverBase(mid, quarazoId, openId, dataId, wxPayConfigItem, type);
            return resultData;
        }

        /// <summary>
        /// Shared receiver registration for a configuration the caller already loaded. For type 1
        /// it checks the local WXProfitReceiver table for an existing entry and otherwise adds the
        /// open id as a DISTRIBUTOR receiver. On success it flags the member row identified by
        /// dataId and inserts a receiver record that makes later calls return early.
        /// </summary>
        public ReturnData WxProfitsharingAddReceiverBase(Guid mid, Guid quarazoId,  string openId, string dataId, BraveRel.Model.WxSmallPayConfig modelConfig, int type = 1)
        {
            ReturnData resultData = new ReturnData
            {
                Message = "调用失败"
            };
            try
            {

                WxPayAPI.Profitsharing profit = null;
                AddReceivers receiversModel = null;
                WXProfitReceiver wxprofitreceiver = new WXProfitReceiver(_dbKey);
                if (type == 1)
                {
                    // The duplicate key is manufacturer + Sub_mch_id + Sub_appid + open id, with
                    // single quotes in the open id doubled for the SQL literal. The same
                    // Sub_mch_id/Sub_appid pair is stored in the insert below, so the check
                    // matches records this method wrote, whatever the merchant mode.
                    var flag = wxprofitreceiver.Exists(string.Format("ManufacturersId='{0}' AND MchId='{1}' AND AppId='{2}' AND Account='{3}'", quarazoId, modelConfig.Sub_mch_id, modelConfig.Sub_appid, (openId ?? string.Empty).Replace("'", "''")));
                    if (flag)
                    {
                        resultData.Message = "已经是分账接收方";
                        resultData.Result = true;
                        return resultData;
                    }
                    // Any type other than 1 skips both the check and this assignment, leaving
                    // receiversModel null.
                    receiversModel = GetDistribution(openId);
                }

                // Reached with null either for a non-1 type; GetDistribution itself always returns
                // an object, even for a null open id.
                if (receiversModel == null)
                {
                    resultData.Message = "无效的分账方";
                    return resultData;
                }
                if (modelConfig.MchType == (int)WxMchType.pt)
                {
                    profit = new WxPayAPI.Profitsharing(modelConfig.MCHID, modelConfig.Sub_appid, modelConfig.Appkey);
                }
                else
                {
                    profit = new WxPayAPI.Profitsharing(modelConfig.MCHID, modelConfig.Sub_mch_id, modelConfig.AppId, modelConfig.Sub_appid, modelConfig.Appkey);
                }
                WxPayData openPayResult = profit.AddProfitsharingReceiver(receiversModel);
                if (openPayResult.GetValue("return_code").ToString() == "SUCCESS" && openPayResult.GetValue("result_code").ToString() == "SUCCESS")
                {
                    if (type == 1)
                    {
                        distributionMemberBll = new DistributionMemberBll(_dbKey);
                        long dataIdValue;
                        // A dataId that is not a valid long leaves dataIdValue at 0, so for
                        // example "abc" produces the condition "Id=0".
                        long.TryParse(dataId, out dataIdValue);
                        distributionMemberBll.Update("IsWxReceiver=1", "Id=" + dataIdValue);
                        // Recording the receiver locally is what lets the Exists check above
                        // answer "已经是分账接收方" next time without a gateway call.
                        wxprofitreceiver.Add(new BraveRel.Model.WXProfitReceiver
                        {
                            Id = GetRandomId.CreateModelId(),
                            ManufacturersId = quarazoId,
                            MchId = modelConfig.Sub_mch_id,
                            AppId = modelConfig.Sub_appid,
                            Account = openId,
                            ItemId = dataId,
                            Type = type,
                            CreateTime = DateTime.Now,
                            Release = true,
                        });
                    }
                    resultData.Message = "申请成功";
                    resultData.Result = true;
                    return resultData;
                }
                else
                {
                    // Failure text again comes only from err_code_des.
                    resultData.Message = openPayResult.GetValue("err_code_des").ToString();
                    return resultData;
                }
            }
            catch (Exception ex)
            {
                resultData.Message = "调用出错";
                ExceptionHandler.HandleException(ex);
            }
            return resultData;
        }

        /// <summary>
        /// Queries the merchant's maximum profit-sharing ratio; on success the ratio is returned as
        /// a string in ReturnObj.
        /// </summary>
        public ReturnData WxProfitsharingQueryOrderRatio(Guid mid, Guid quarazoId)
        {
            ReturnData resultData = new ReturnData
            {
                Message = "调用失败"
            };
            try
            {
                WxPayAPI.Profitsharing profit = null;
                BraveRel.Model.WxSmallPayConfig wxPayConfigItem = new WxSmallPayConfig(_dbKey).GetModel(string.Format("ManufacturersId='{0}' and State=1 and isnull(Type,0)={1}", quarazoId, (int)PayType.SPZF));
                if (wxPayConfigItem == null)
                {
                    resultData.Message = "缺少微信支付配置";
                    return resultData;
                }
                if (wxPayConfigItem.MchType == (int)WxMchType.pt)
                {
                    profit = new WxPayAPI.Profitsharing(wxPayConfigItem.MCHID, wxPayConfigItem.Sub_appid, wxPayConfigItem.Appkey);
                }
                else
                {
                    profit = new WxPayAPI.Profitsharing(wxPayConfigItem.MCHID, wxPayConfigItem.Sub_mch_id, wxPayConfigItem.AppId, wxPayConfigItem.Sub_appid, wxPayConfigItem.Appkey);
                }
                WxPayData openPayResult = profit.QueryOrderRatio();
                if (openPayResult.GetValue("return_code").ToString() == "SUCCESS" && openPayResult.GetValue("result_code").ToString() == "SUCCESS")
                {

                    // The value is read from the max_ratio field and passed back unparsed.
                    string unsplit_ratio = openPayResult.GetValue("max_ratio").ToString();

                    resultData.Message = "查询成功";
                    resultData.Result = true;
                    resultData.ReturnObj = unsplit_ratio;
                    return resultData;
                }
                else
                {
                    resultData.Message = openPayResult.GetValue("err_code_des").ToString();
                    return resultData;
                }
            }
            catch (Exception ex)
            {
                resultData.Message = "调用出错";
                ExceptionHandler.HandleException(ex);
            }
            return resultData;
        }

        /// <summary>
        /// 查询分账剩余分账金额
        /// </summary>
        /// <returns></returns>          
        public ReturnData WxProfitsharingQueryOrderAmount(Guid mid, Guid quarazoId, string transaction_id)
        {
            ReturnData resultData = new ReturnData
            {
                Message = "调用失败"
            };
            try
            {

                WxPayAPI.Profitsharing profit = null;

                BraveRel.Model.WxSmallPayConfig wxPayConfigItem = new WxSmallPayConfig(_dbKey).GetModel(string.Format("ManufacturersId='{0}' and State=1 and isnull(Type,0)={1}", quarazoId, (int)PayType.SPZF));
                if (wxPayConfigItem == null)
                {
                    resultData.Message = "缺少微信支付配置";
                    return resultData;
                }
                if (wxPayConfigItem.MchType == (int)WxMchType.pt)
                {
                    profit = new WxPayAPI.Profitsharing(wxPayConfigItem.MCHID, wxPayConfigItem.Sub_appid, wxPayConfigItem.Appkey);
                }
                else
                {
                    profit = new WxPayAPI.Profitsharing(wxPayConfigItem.MCHID, wxPayConfigItem.Sub_mch_id, wxPayConfigItem.AppId, wxPayConfigItem.Sub_appid, wxPayConfigItem.Appkey);
                }
                // Asks the gateway how much of this transaction's payment has not yet been split;
                // on success that unsplit_amount string is returned in ReturnObj.
                WxPayData openPayResult = profit.QueryOrderAmount(transaction_id);

                if (openPayResult.GetValue("return_code").ToString() == "SUCCESS" && openPayResult.GetValue("result_code").ToString() == "SUCCESS")
                {

                    string unsplit_amount = openPayResult.GetValue("unsplit_amount").ToString();

                    resultData.Message = "查询成功";
                    resultData.Result = true;
                    resultData.ReturnObj = unsplit_amount;
                    return resultData;
                }
                else
                {
                    // err_code_des is absent when the failure is at communication level, so
                    // return_msg is used instead.
                    if (openPayResult.GetValue("err_code_des") == null)
                    {
                        resultData.Message = openPayResult.GetValue("return_msg").ToString();
                    }
                    else
                    {
                        resultData.Message = openPayResult.GetValue("err_code_des").ToString();
                    }
                    return resultData;
                }
            }
            catch (Exception ex)
            {
                resultData.Message = "调用出错";
                ExceptionHandler.HandleException(ex);
            }
            return resultData;
        }

        /// <summary>
        /// Splits the payment of transaction_id among receiversList in one request identified by
        /// out_order_no. The receivers are sent as a JSON array, and success means both return_code
        /// and result_code are SUCCESS.
        /// </summary>
        public ReturnData WxSingleprofitsharing(Guid mid, Guid quarazoId, string out_order_no, string transaction_id, List<receivers> receiversList)
        {
            ReturnData resultData = new ReturnData
            {
                Message = "调用失败"
            };
            try
            {
                distributionMemberBll = new DistributionMemberBll(_dbKey);
                WxPayAPI.Profitsharing profit = null;

                BraveRel.Model.WxSmallPayConfig wxPayConfigItem = new WxSmallPayConfig(_dbKey).GetModel(string.Format("ManufacturersId='{0}' and State=1 and isnull(Type,0)={1}", quarazoId, (int)PayType.SPZF));
                if (wxPayConfigItem == null)
                {
                    resultData.Message = "缺少微信支付配置";
                    return resultData;
                }
                if (wxPayConfigItem.MchType == (int)WxMchType.pt)
                {
                    profit = new WxPayAPI.Profitsharing(wxPayConfigItem.MCHID, wxPayConfigItem.Sub_appid, wxPayConfigItem.Appkey);
                }
                else
                {
                    profit = new WxPayAPI.Profitsharing(wxPayConfigItem.MCHID, wxPayConfigItem.Sub_mch_id, wxPayConfigItem.AppId, wxPayConfigItem.Sub_appid, wxPayConfigItem.Appkey);
                }

                // The gateway takes the receivers as one JSON string, so the list is serialised
                // with Json.NET using the property names of the receivers type.
                string receivers = JsonConvert.SerializeObject(receiversList);
                // A fixed address is passed as the ip argument of the split request on every call.
                var ip = "203.0.113.10";

                WxPayData openPayResult = profit.WxSingleprofitsharing(transaction_id, out_order_no, receivers, ip);

                if (openPayResult.GetValue("return_code").ToString() == "SUCCESS" && openPayResult.GetValue("result_code").ToString() == "SUCCESS")
                {
                    string nonce_str = openPayResult.GetValue("nonce_str").ToString();
                    string sign = openPayResult.GetValue("sign").ToString();
                    resultData.Message = "分账成功";
                    resultData.Result = true;
                    return resultData;
                }
                else
                {
                    // Same fallback as the amount query: err_code_des when present, otherwise
                    // return_msg.
                    if (openPayResult.GetValue("err_code_des") == null)
                    {
                        resultData.Message = openPayResult.GetValue("return_msg").ToString();
                    }
                    else
                    {
                        resultData.Message = openPayResult.GetValue("err_code_des").ToString();
                    }
                    return resultData;
                }
            }
            catch (Exception ex)
            {
                resultData.Message = "调用出错";
                ExceptionHandler.HandleException(ex);
            }
            return resultData;
        }

        /// <summary>
        /// Same flow as WxSingleprofitsharing, calling the same gateway method, but quarazoId is a
        /// string: quotes are doubled and null becomes empty before it enters the filter.
        /// </summary>
        public ReturnData WxMultiprofitsharing(string mid, string quarazoId, string out_order_no, string transaction_id, List<receivers> receiversList)
        {
            ReturnData resultData = new ReturnData
            {
                Message = "调用失败"
            };
            try
            {

                WxPayAPI.Profitsharing profit = null;

                BraveRel.Model.WxSmallPayConfig wxPayConfigItem = new WxSmallPayConfig(_dbKey).GetModel(string.Format("ManufacturersId='{0}' and State=1 and isnull(Type,0)={1}", (quarazoId ?? string.Empty).Replace("'", "''"), (int)PayType.SPZF));
                if (wxPayConfigItem == null)
                {
                    resultData.Message = "缺少微信支付配置";
                    return resultData;
                }
                if (wxPayConfigItem.MchType == (int)WxMchType.pt)
                {
                    profit = new WxPayAPI.Profitsharing(wxPayConfigItem.MCHID, wxPayConfigItem.Sub_appid, wxPayConfigItem.Appkey);
                }
                else
                {
                    profit = new WxPayAPI.Profitsharing(wxPayConfigItem.MCHID, wxPayConfigItem.Sub_mch_id, wxPayConfigItem.AppId, wxPayConfigItem.Sub_appid, wxPayConfigItem.Appkey);
                }

                string receivers = JsonConvert.SerializeObject(receiversList);
                var ip = "203.0.113.10";

                WxPayData openPayResult = profit.WxSingleprofitsharing(transaction_id, out_order_no, receivers, ip);

                if (openPayResult.GetValue("return_code").ToString() == "SUCCESS" && openPayResult.GetValue("result_code").ToString() == "SUCCESS")
                {

                    string nonce_str = openPayResult.GetValue("nonce_str").ToString();
                    string sign = openPayResult.GetValue("sign").ToString();
                    string timestamp = Convert.ToInt64((DateTime.UtcNow -
                                    new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
                    resultData.Message = "多次分账成功";
                    resultData.Result = true;
                    return resultData;
                }
                else
                {
                    // This path has no return_msg fallback; the message comes from err_code_des
                    // only.
                    resultData.Message = openPayResult.GetValue("err_code_des").ToString();
                    return resultData;
                }
            }
            catch (Exception ex)
            {
                resultData.Message = "调用出错";
                ExceptionHandler.HandleException(ex);
            }
            return resultData;
        }

        /// <summary>
        /// Tells the gateway that profit sharing for transaction_id is finished, using out_order_no
        /// and description. The manufacturer id arrives as a string and has single quotes doubled
        /// (null treated as empty) before it enters the configuration filter.
        /// </summary>
        public ReturnData WxProfitsharingFinish(string mid, string quarazoId, string transaction_id, string out_order_no, string description)
        {
            ReturnData resultData = new ReturnData
            {
                Message = "调用失败"
            };
            try
            {

                WxPayAPI.Profitsharing profit = null;

                BraveRel.Model.WxSmallPayConfig wxPayConfigItem = new WxSmallPayConfig(_dbKey).GetModel(string.Format("ManufacturersId='{0}' and State=1 and isnull(Type,0)={1}", (quarazoId ?? string.Empty).Replace("'", "''"), (int)PayType.SPZF));
                if (wxPayConfigItem == null)
                {
                    resultData.Message = "缺少微信支付配置";
                    return resultData;
                }
                if (wxPayConfigItem.MchType == (int)WxMchType.pt)
                {
                    profit = new WxPayAPI.Profitsharing(wxPayConfigItem.MCHID, wxPayConfigItem.Sub_appid, wxPayConfigItem.Appkey);
                }
                else
                {
                    profit = new WxPayAPI.Profitsharing(wxPayConfigItem.MCHID, wxPayConfigItem.Sub_mch_id, wxPayConfigItem.AppId, wxPayConfigItem.Sub_appid, wxPayConfigItem.Appkey);
                }

                WxPayData openPayResult = profit.ProfitsharingFinish(transaction_id, out_order_no, description);
                // Only return_code is checked here, so a response whose result_code reports a
                // business failure is still treated as success.
                if (openPayResult.GetValue("return_code").ToString() == "SUCCESS")
                {
                    resultData.Result = true;
                    resultData.Message = "完结分账成功";
                    return resultData;
                }
                else
                {
                    // Failure text is taken from return_msg rather than err_code_des.
                    resultData.Message = openPayResult.GetValue("return_msg").ToString();
                    return resultData;
                }
            }
            catch (Exception ex)
            {
                resultData.Message = "调用出错";
                ExceptionHandler.HandleException(ex);
            }
            return resultData;
        }



        /// <summary>
        /// Builds the receiver descriptor used by both registration paths: the open id as a
        /// PERSONAL_SUB_OPENID account with relation DISTRIBUTOR. The open id is not validated, so
        /// a null or empty value is passed through as the account.
        /// </summary>
        public AddReceivers GetDistribution(string openId)
        {
            return new AddReceivers
            {
                type = "PERSONAL_SUB_OPENID",
                account = openId,
                relation_type = "DISTRIBUTOR",
            };
        }
    }
}
