/*
 * Holds fixed WeChat Pay settings as compile-time constants: the account identifiers and signing
 * key, the client certificate path and its password, the relative notify path, the caller IP, a
 * proxy address, and the report and log levels. Because they are const, any assembly that reads
 * them copies the values in at build time, so changing one means rebuilding the callers.
 */
using System.Web;
using System.Security.Cryptography.X509Certificates;
using WxPayAPI;
using System.Web.Configuration;

namespace BraveRel.WebService.WxWebPay
{
    /// <summary>
    /// Has only const members and no instance state, so callers read it through the type name.
    /// </summary>
    public class ConfigHelper
    {
       

        //=======【基本信息设置】=====================================
        //微信公众号身份的唯一标识。审核通过后，在微信发送的邮件中查看
        public const string AppID = "YOUR_APP_ID";


        //受理商ID，身份标识
        public const string MchID = "YOUR_MCH_ID";

        //商户支付密钥Key。审核通过后，在微信发送的邮件中查看
        public const string APIKey = "YOUR_API_KEY";

        //JSAPI接口中获取openid，审核后在公众平台开启开发模式后可查看
        public const string APPSECRET = "YOUR_APP_SECRET";
        //=======【证书路径设置】===================================== 
        /*证书路径,注意应该填写绝对路径（仅退款、撤销订单时需要，可登录商户平台下载，
        API证书下载地址：https://pay.weixin.qq.com/index.php/account/api_cert，下载之前需要安装商户操作证书）*/
        public const string SSLCERT_PATH = "cert/apiclient_cert.p12";

        /// <summary>
        /// Opens the certificate file at SSLCERT_PATH, so the two values must be changed together.
        /// </summary>
        public const string SSLCERT_PASSWORD = "YOUR_CERT_PASSWORD";
        //=======【异步通知url设置】=====================================
        /*异步通知url，商户根据实际开发过程设定*/
        public const string NOTIFY_URL = "/WxWebPay/wxNotiry_url.aspx";

        //=======【IP地址设置】===================================================
        public const string IP = "8.8.8.8";//调用微信支付API的机器IP

        //=======【代理服务器设置】===================================
        //默认IP和端口号分别为0.0.0.0和0，此时不开启代理（如有需要才设置）
        public const string PROXY_URL = "http://10.152.18.220:8080";

        //=======【上报信息配置】===================================
        //测速上报等级，0.关闭上报; 1.仅错误时上报; 2.全量上报
        public const int REPORT_LEVENL = 1;

        //=======【日志级别】===================================
        //日志等级，0.不输出日志；1.只输出错误信息; 2.输出错误和正常信息; 3.输出错误信息、正常信息和调试信息
        public const int LOG_LEVENL = 0;
    }
}
