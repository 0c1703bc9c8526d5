using ZendaRel.Alipay.F2FPay.Business;
using ZendaRel.Alipay.F2FPay.Domain;
using ZendaRel.Alipay.F2FPay.Model;

namespace ZendaRel.Alipay.F2FPay.Business
{
    /// <summary>
    /// Alipay face-to-face payment operations: pay, query, refund and pre-create.
    /// </summary>
    public interface IAlipayTradeService
    {
        /// <summary>
        /// 当面付交易支付接口(这个是同步接口)
        /// </summary>
        /// <param name="builder">包含构造交易需要的参数的对象</param>
        /// <returns>支付宝返回的信息</returns>
        AlipayF2FPayResult tradePay(AlipayTradePayContentBuilder builder);

        /// <summary>
        /// 当面付支付结果查询接口
        /// </summary>
        /// <param name="outTradeNo">查询交易支付状态的商户订单号</param>
        /// <returns>支付宝返回的信息</returns>
        AlipayF2FQueryResult tradeQuery(string outTradeNo);

        /// <summary>
        /// 当面付退款接口
        /// </summary>
        /// <param name="builder">包含构造退款需要参数的对象</param>
        /// <returns>支付宝返回的信息</returns>
        AlipayF2FRefundResult tradeRefund(AlipayTradeRefundContentBuilder builder);
        /// <summary>
        /// 支付宝当面付2.0交易预创建
        /// </summary>
        /// <param name="builder">包含构造统一下单请求的参数的对象</param>
        /// <returns>支付宝返回的信息</returns>
        AlipayF2FPrecreateResult tradePrecreate(AlipayTradePrecreateContentBuilder builder);
        /// <summary>
        /// 支付宝当面付2.0交易预创建
        /// </summary>
        /// <param name="builder">包含构造统一下单请求的参数的对象</param>
        /// <param name="notify_url">传入异步回调地址</param>
        /// <returns>支付宝返回的信息</returns>
        AlipayF2FPrecreateResult tradePrecreate(AlipayTradePrecreateContentBuilder builder,string notify_url);
    }
}
