namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 收款说明（值同 ProceedsInfo：3订单付款；接 ProceedsInfo 之后）
    /// Users: BraveRel.WebService/src/Wxpay/WxSmallorAppNotiry.ashx.cs
    /// </summary>
    public enum ProceedsInfoEnum
    {
        OrderPayment = 3,
        BillNotPaidRecharge = 25
    }
}
