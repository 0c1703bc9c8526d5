namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 收款类型（值同 ProceedsType：1收款）
    /// Users: BraveRel.WebService/src/Wxpay/WxSmallorAppNotiry.ashx.cs
    /// </summary>
    public enum ProccedsTypeEnum
    {
        InFlow = 1,
        TransactionIn = 1
    }
}
