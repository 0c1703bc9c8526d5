// Stand-in for WeChat Pay's merchant API (api.mch.weixin.qq.com): order query, refund, transfers,
// red packets. Billing: nothing here reaches WeChat and nothing is ever paid. Queries answer that
// the stand-in knows no such transaction (an order query also says trade_state NOTPAY); calls
// that would move money are refused. Each answer is a signed WxPayData, and the request is logged.
using System;
using BraveRel.Comm;

namespace WxPayAPI
{
    /// <summary>
    /// Each public method fills a fresh answer through one of three builders, NotPaid, NotFound or
    /// Refused, and each builder ends in Sign, which adds appid, mch_id, a nonce and the MD5 sign,
    /// then logs request and answer.
    /// </summary>
    public class WxPayApi
    {
        /// <summary>
        /// Put in err_code_des of every answer, and also in return_msg of refusals.
        /// </summary>
        internal const string StandInMessage = "微信支付替身：本机不连接微信支付，未发生任何支付";

        /// <summary>
        /// 查询订单：未支付（result_code FAIL, err_code ORDERNOTEXIST, trade_state NOTPAY）
        /// </summary>
        public static WxPayData OrderQuery(WxPayData inputObj, string appid, string mchid, string key, int timeOut)
        {
            WxPayData result = new WxPayData();
            NotPaid(result, inputObj, "OrderQuery", appid, mchid, key);
            return result;
        }

        /// <summary>
        /// 申请退款：拒绝
        /// </summary>
        public static WxPayData Refund(WxPayData inputObj, string appid, string mchid, string key, int timeOut)
        {
            return Refused(new WxPayData(), inputObj, "Refund", appid, mchid, key);
        }

        /// <summary>
        /// 企业付款到零钱：拒绝
        /// </summary>
        public static WxPayData Transfers(WxPayData inputObj, string appid, string mchid, string key, PayErrLogType logType)
        {
            // The log type is appended to the api name, so the log line shows which flow made the
            // call.
            return Refused(new WxPayData(), inputObj, "Transfers " + logType, appid, mchid, key);
        }

        /// <summary>
        /// 查询企业付款：无此付款（err_code NOT_FOUND）
        /// </summary>
        public static WxPayData GetTransferInfo(WxPayData inputObj, string appid, string mchid, string key, PayErrLogType logType)
        {
            return NotFound(new WxPayData(), inputObj, "GetTransferInfo " + logType, appid, mchid, key);
        }

        /// <summary>
        /// 发放红包：拒绝
        /// </summary>
        public static WxPayData SendRedPack(WxPayData inputObj, string appid, string msg_appid, string mchid, string sub_mch_id, string key, PayErrLogType logType)
        {
            return Refused(new WxPayData(), inputObj, "SendRedPack " + logType, appid, mchid, key);
        }

        /// <summary>
        /// 查询红包：无此红包（err_code NOT_FOUND）
        /// </summary>
        public static WxPayData GetHBInfo(WxPayData inputObj, string appid, string mchid, string key, PayErrLogType logType)
        {
            return NotFound(new WxPayData(), inputObj, "GetHBInfo " + logType, appid, mchid, key);
        }

        /// <summary>
        /// Builds a business failure over a successful transport: return_code SUCCESS but
        /// result_code FAIL. Being generic, it hands AWxPayApi an AWxPayData back with no cast.
        /// </summary>
        internal static T NotPaid<T>(T result, WxPayData inputObj, string api, string appid, string mchid, string key) where T : WxPayData
        {
            result.SetValue("return_code", "SUCCESS");
            result.SetValue("return_msg", "OK");
            result.SetValue("result_code", "FAIL");
            result.SetValue("err_code", "ORDERNOTEXIST");
            result.SetValue("err_code_des", StandInMessage);
            result.SetValue("trade_state", "NOTPAY");
            result.SetValue("trade_state_desc", "订单未支付");
            // Echoes whichever order ids the caller sent so the answer can be matched to its
            // request; ids not set are left out.
            CopyIds(result, inputObj, "out_trade_no", "transaction_id", "sub_mch_id");
            return Sign(result, inputObj, api, appid, mchid, key);
        }

        internal static T NotFound<T>(T result, WxPayData inputObj, string api, string appid, string mchid, string key) where T : WxPayData
        {
            result.SetValue("return_code", "SUCCESS");
            result.SetValue("return_msg", "OK");
            result.SetValue("result_code", "FAIL");
            result.SetValue("err_code", "NOT_FOUND");
            result.SetValue("err_code_des", StandInMessage);
            // Echoes partner_trade_no for transfers and mch_billno for red packets; an absent one
            // is skipped.
            CopyIds(result, inputObj, "partner_trade_no", "mch_billno");
            return Sign(result, inputObj, api, appid, mchid, key);
        }

        /// <summary>
        /// Transport-level refusal: return_code FAIL and no result_code, err_code or echoed ids.
        /// FromXml would not check the sign of such a reply, yet it is signed anyway.
        /// </summary>
        internal static T Refused<T>(T result, WxPayData inputObj, string api, string appid, string mchid, string key) where T : WxPayData
        {
            result.SetValue("return_code", "FAIL");
            result.SetValue("return_msg", StandInMessage);
            result.SetValue("err_code_des", StandInMessage);
            return Sign(result, inputObj, api, appid, mchid, key);
        }

        private static void CopyIds(WxPayData result, WxPayData inputObj, params string[] names)
        {
            foreach (string name in names)
            {
                // A null inputObj copies nothing, and a name stored with a null value counts as
                // absent.
                if (inputObj != null && inputObj.IsSet(name))
                {
                    result.SetValue(name, inputObj.GetValue(name));
                }
            }
        }

        /// <summary>
        /// Order matters: appid, mch_id and nonce_str are set before MakeSign so the signature
        /// covers them, while MakeSign skips the sign field itself.
        /// </summary>
        private static T Sign<T>(T result, WxPayData inputObj, string api, string appid, string mchid, string key) where T : WxPayData
        {
            result.SetValue("appid", appid);
            result.SetValue("mch_id", mchid);
            // A new GUID in N format gives a 32-hex-digit nonce, so two otherwise equal answers
            // get different signs.
            result.SetValue("nonce_str", Guid.NewGuid().ToString("N"));
            result.SetValue("sign", result.MakeSign(key));
            // A null request is logged as an empty string; the logged answer already carries its
            // sign.
            Log.Info("WxPayApi." + api, "request " + (inputObj == null ? "" : inputObj.ToXml()) + " answer " + result.ToXml());
            return result;
        }
    }

    /// <summary>
    /// 小程序/APP支付的订单查询（同 WxPayApi 替身：未支付）
    /// </summary>
    public class AWxPayApi
    {
        public static AWxPayData OrderQuery(AWxPayData inputObj, string appid, string mchid, string key, string ip, int timeOut)
        {
            return WxPayApi.NotPaid(new AWxPayData(), inputObj, "AOrderQuery", appid, mchid, key);
        }
    }
}
