using System.Web;

namespace BraveRel.Alipay
{
    /// <summary>
    /// 类名：AlipayConfig
    /// 说明：支付宝接口配置
    /// 提示：如何获取安全校验码和合作身份者ID
    /// 1.访问支付宝官网www.alipay.com
    /// 2.用您签约支付宝账号登录支付宝网站(www.alipay.com)
    /// 3.点击“商家服务”(https://b.alipay.com/order/myOrder.htm)
    /// 4.点击“查询合作者身份(PID)”、“查询安全校验码(Key)”
    /// </summary>
    public class AlipayConfig
    {
        /// <summary>
        /// 网站地址
        /// </summary>
        string str = BraveRel.Comm.ConfigHelper.GetConfig("utility.config", " ", "Url");

        #region 基本参数

        /// <summary>
        /// 服务器异步通知地址
        /// </summary>
        public static string notify_url = "/Notiyrul/alNotiyrul.aspx";


        /// <summary>
        /// 页面跳转同步通知地址
        /// </summary>
        public static string return_url = "/Proceeds/C_OrderProceedsList";

        /// <summary>
        /// 页面跳转同步通知地址
        /// </summary>
        public static string returnRechagre_url = "/Proceeds/C_ProceedSuccess";

      
        /// <summary>
        /// 签名方式 不需修改
        /// </summary>
        public static string sign_type = "MD5";

        /// <summary>
        /// 日志地址
        /// </summary>
        public static string log_path =System.Web.HttpRuntime.AppDomainAppPath.ToString()+ "LogFiles\\";

        /// <summary>
        /// 字符编码格式 目前支持 gbk 或 utf-8
        /// </summary>
        public static string input_charset = "utf-8";

        /// <summary>
        /// 支付类型 ，无需修改
        /// </summary>
        public static string payment_type = "1";

        /// <summary>
        /// 调用的接口名，无需修改
        /// </summary>
        public static string service = "create_direct_pay_by_user";

        #endregion


        // 防钓鱼时间戳
        public static string anti_phishing_key = "";

        //客户端的IP地址
        public static string exter_invoke_ip = "";
    }
}
