namespace ZendaRel.Alipay.F2FPay.Domain
{
    /// <summary>
    /// 当面付交易支付请求参数(IAlipayTradeService.tradePay)
    /// </summary>
    public class AlipayTradePayContentBuilder
    {
    }

    /// <summary>
    /// 当面付退款请求参数(IAlipayTradeService.tradeRefund)
    /// </summary>
    public class AlipayTradeRefundContentBuilder
    {
    }

    /// <summary>
    /// 当面付2.0交易预创建请求参数(IAlipayTradeService.tradePrecreate)
    /// </summary>
    public class AlipayTradePrecreateContentBuilder
    {
    }
}
