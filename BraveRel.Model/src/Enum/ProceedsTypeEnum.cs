namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 收款类型（值同 ProceedsType：1收款）
    /// Users: BraveRel.WebService/src/CustomerOrderService.OrderPayAndList.cs
    /// </summary>
    public enum ProceedsTypeEnum
    {
        OrderReceipt = 1
    }
}
