namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 收款类型（值同 ProceedsType：1收款）
    /// Users: 006_BraveRelWebService/CustomerOrderService.5.cs
    /// </summary>
    public enum ProceedsTypeEnum
    {
        OrderReceipt = 1
    }
}
