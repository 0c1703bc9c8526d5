namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 预售活动状态（值同 SalesPresellStateEnum：1进行中）
    /// Users: BraveRel.BLL/src/ProductDataBll.PricesAndViewLists.cs, BraveRel.WebService/src/CustomerOrderService.OrderUpdate.cs
    /// </summary>
    public enum PresellState
    {
        Normal = 1
    }
}
