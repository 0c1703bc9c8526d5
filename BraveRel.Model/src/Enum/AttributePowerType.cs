namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 活动权限点
    /// Users: BraveRel.WebService/src/CustomerOrderService.ProceedsAndUpstreamOrder.asmx.cs
    /// </summary>
    public enum AttributePowerType
    {
        /// <summary>
        /// = PowerNo.PromotionActivity
        /// </summary>
        CREATE_ACTIVITY = 511
    }
}
