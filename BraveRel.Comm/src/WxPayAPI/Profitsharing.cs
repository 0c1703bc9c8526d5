// Stand-in for WeChat Pay's profit-sharing API (分账). Billing: nothing reaches WeChat; every call
// is refused (return_code FAIL) with a signed answer, and the request is logged.
namespace WxPayAPI
{
    /// <summary>
    /// Each public method builds a request from the stored merchant ids plus its own fields, then
    /// passes it to WxPayApi.Refused, which returns a signed answer with return_code FAIL and logs
    /// both request and answer.
    /// </summary>
    public class Profitsharing
    {
        private readonly string mch_id;
        /// <summary>
        /// Set once by a constructor; the ordinary-merchant constructor leaves sub_mch_id and
        /// sub_appid null.
        /// </summary>
        private readonly string sub_mch_id;
        private readonly string appid;
        private readonly string sub_appid;
        /// <summary>
        /// Merchant key used only to sign the answer; it is never put into the request.
        /// </summary>
        private readonly string key;

        /// <summary>
        /// 普通商户
        /// </summary>
        public Profitsharing(string mch_id, string appid, string key)
        {
            this.mch_id = mch_id;
            this.appid = appid;
            this.key = key;
        }

        /// <summary>
        /// 服务商（特约商户）
        /// </summary>
        public Profitsharing(string mch_id, string sub_mch_id, string appid, string sub_appid, string key)
        {
            this.mch_id = mch_id;
            this.sub_mch_id = sub_mch_id;
            this.appid = appid;
            this.sub_appid = sub_appid;
            this.key = key;
        }

        /// <summary>
        /// 添加分账接收方
        /// </summary>
        public WxPayData AddProfitsharingReceiver(AddReceivers receiver)
        {
            WxPayData req = Request();
            // The receiver object is stored as one JSON string, so in the logged XML it is a
            // single CDATA text value.
            req.SetValue("receiver", Newtonsoft.Json.JsonConvert.SerializeObject(receiver));
            return Refused(req, "AddProfitsharingReceiver");
        }

        /// <summary>
        /// 查询最大分账比例
        /// </summary>
        public WxPayData QueryOrderRatio()
        {
            return Refused(Request(), "QueryOrderRatio");
        }

        /// <summary>
        /// 查询订单待分账金额
        /// </summary>
        public WxPayData QueryOrderAmount(string transaction_id)
        {
            WxPayData req = Request();
            req.SetValue("transaction_id", transaction_id);
            return Refused(req, "QueryOrderAmount");
        }

        /// <summary>
        /// 请求分账（receivers 为接收方JSON数组）
        /// </summary>
        public WxPayData WxSingleprofitsharing(string transaction_id, string out_order_no, string receivers, string ip)
        {
            WxPayData req = Request();
            req.SetValue("transaction_id", transaction_id);
            req.SetValue("out_order_no", out_order_no);
            // receivers is passed through as ready-made JSON text; nothing here parses or checks
            // it.
            req.SetValue("receivers", receivers);
            return Refused(req, "WxSingleprofitsharing");
        }

        /// <summary>
        /// 完结分账
        /// </summary>
        public WxPayData ProfitsharingFinish(string transaction_id, string out_order_no, string description)
        {
            WxPayData req = Request();
            req.SetValue("transaction_id", transaction_id);
            req.SetValue("out_order_no", out_order_no);
            req.SetValue("description", description);
            return Refused(req, "ProfitsharingFinish");
        }

        private WxPayData Request()
        {
            WxPayData req = new WxPayData();
            req.SetValue("mch_id", mch_id);
            // For an ordinary merchant these values are null; SetValue stores them, but ToXml
            // skips nulls, so the logged request leaves them out.
            req.SetValue("sub_mch_id", sub_mch_id);
            req.SetValue("appid", appid);
            req.SetValue("sub_appid", sub_appid);
            return req;
        }

        private WxPayData Refused(WxPayData req, string api)
        {
            // The answer is signed with the main appid and mch_id, not the sub-merchant ones, and
            // the api name gains a prefix, e.g. the log tag becomes
            // WxPayApi.Profitsharing.QueryOrderRatio.
            return WxPayApi.Refused(new WxPayData(), req, "Profitsharing." + api, appid, mch_id, key);
        }
    }

    /// <summary>
    /// 分账接收方（请求分账）：金额单位为分
    /// </summary>
    public class receivers
    {
        public string type { get; set; }
        public string account { get; set; }
        /// <summary>
        /// Amount in fen as an int, e.g. 150 means 1.50 yuan.
        /// </summary>
        public int amount { get; set; }
        public string description { get; set; }
    }

    /// <summary>
    /// 添加分账接收方：type 见 receiverType，relation_type 见 relation_type
    /// </summary>
    public class AddReceivers
    {
        public string type { get; set; }
        public string account { get; set; }
        public string relation_type { get; set; }
    }
}
