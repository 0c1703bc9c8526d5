namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 预售活动状态（值同 SalesPresellStateEnum：1进行中）
    /// Users: 001_BraveRelBLL/ProductDataBll.2.cs, 006_BraveRelWebService/CustomerOrderService.6.cs
    /// </summary>
    public enum PresellState
    {
        Normal = 1
    }
}
