namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 收款方式（值同 PaymentType：3微信）
    /// Users: BraveRel.WebService/src/WxWebPay/WxPayNotiry.ashx.cs
    /// </summary>
    public enum FundBillType
    {
        Weixin = 3
    }
}
