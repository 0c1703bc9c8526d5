/*
 * Holds one carrier's account settings for waybill requests: the company name and code, the
 * customer name and key, a monthly account code, the sending site, a logistic code, the express
 * type and the payment type, all as strings. Properties read and write their fields with no
 * checks, so null or empty values pass through unchanged.
 */
namespace BraveRel.Model
{
    /// <summary>
    /// 快递鸟物流公司（补充表）
    /// </summary>
    public class KdLogisticsCompanyExtension
    {
        /// <summary>
        /// This class has no [Serializable] attribute, so binary serializers reject it.
        /// </summary>
        private string _LogisticsCompanyName;
        private string _LogisticsCompanyCode;
        private string _CustomerName;
        /// <summary>
        /// Stored as a plain string and returned exactly as set; no masking or encoding happens
        /// here.
        /// </summary>
        private string _CustomerPwd;
        private string _MonthCode;
        private string _SendSite;
        private string _LogisticCode;
        private string _ExpType;
        /// <summary>
        /// A string here, while EDLog.PayType is an int, so values must be converted when copied
        /// between them. For example, "1" becomes 1 only after it is parsed.
        /// </summary>
        private string _PayType;

        /// <summary>
        ///物流公司名称
        /// </summary>
        public string LogisticsCompanyName
        {
            get { return _LogisticsCompanyName; }
            set { _LogisticsCompanyName = value; }
        }
        /// <summary>
        /// 物流公司编码
        /// </summary>
        public string LogisticsCompanyCode
        {
            get { return _LogisticsCompanyCode; }
            set { _LogisticsCompanyCode = value; }
        }
        /// <summary>
        /// 客户号
        /// </summary>
        public string CustomerName
        {
            get { return _CustomerName; }
            set { _CustomerName = value; }
        }
        /// <summary>
        /// 客户密钥
        /// </summary>
        public string CustomerPwd
        {
            get { return _CustomerPwd; }
            set { _CustomerPwd = value; }
        }
        /// <summary>
        /// 月结号
        /// </summary>
        public string MonthCode
        {
            get { return _MonthCode; }
            set { _MonthCode = value; }
        }

        /// <summary>
        /// 网点编码
        /// </summary>
        public string SendSite
        {
            get { return _SendSite; }
            set { _SendSite = value; }
        }

        /// <summary>
        /// 物流编码
        /// </summary>
        public string LogisticCode
        {
            get { return _LogisticCode; }
            set { _LogisticCode = value; }
        }

        /// <summary>
        /// 快递类型
        /// </summary>
        public string ExpType
        {
            get { return _ExpType; }
            set { _ExpType = value; }
        }
        /// <summary>
        /// 支付类型
        /// </summary>
        public string PayType
        {
            get { return _PayType; }
            set { _PayType = value; }
        }
    }
}
