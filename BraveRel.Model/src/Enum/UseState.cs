namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 分销员启用状态（值同 EnumDistributionUse：1启用 2停用）
    /// Users: BraveRel.BLL/src/FloorBLL.cs, BraveRel.WebService/src/CustomerOrderService.CartShareAndDistributorState.cs
    /// </summary>
    public enum UseState
    {
        Normal = 1,
        Using = 1,
        NotUsing = 2
    }
}
