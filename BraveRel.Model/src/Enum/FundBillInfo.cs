namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 收款说明（值同 ProceedsInfo：1充值 3订单付款）
    /// Users: BraveRel.WebService/src/WxWebPay/WxPayNotiry.ashx.cs
    /// </summary>
    public enum FundBillInfo
    {
        Recharge = 1,
        Payment = 3
    }
}
