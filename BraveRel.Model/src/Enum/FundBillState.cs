namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 收款单状态（值同 ProceedsState：2已入账）
    /// Users: BraveRel.WebService/src/WxWebPay/WxPayNotiry.ashx.cs
    /// </summary>
    public enum FundBillState
    {
        CheckOK = 2
    }
}
