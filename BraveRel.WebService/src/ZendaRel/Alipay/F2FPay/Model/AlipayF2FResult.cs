namespace ZendaRel.Alipay.F2FPay.Model
{
    /// <summary>
    /// 当面付交易支付结果(IAlipayTradeService.tradePay)
    /// </summary>
    public class AlipayF2FPayResult
    {
    }

    /// <summary>
    /// 当面付支付结果查询结果(IAlipayTradeService.tradeQuery)
    /// </summary>
    public class AlipayF2FQueryResult
    {
    }

    /// <summary>
    /// 当面付退款结果(IAlipayTradeService.tradeRefund)
    /// </summary>
    public class AlipayF2FRefundResult
    {
    }

    /// <summary>
    /// 当面付2.0交易预创建结果(IAlipayTradeService.tradePrecreate)
    /// </summary>
    public class AlipayF2FPrecreateResult
    {
    }
}
