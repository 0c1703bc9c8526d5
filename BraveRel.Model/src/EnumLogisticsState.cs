namespace BraveRel.Model
{
    /// <summary>
    /// 物流状态（与物流单 State 取值一致；部分状态见 MergeOutputBll.GetMergeOutputLogisticsState）
    /// </summary>
    public enum EnumLogisticsState
    {
        /// <summary>
        /// 已出库，待发货
        /// </summary>
        待发货 = 2,
        /// <summary>
        /// 已发货，待收货
        /// </summary>
        待收货 = 3,
        /// <summary>
        /// 已收货
        /// </summary>
        已收货 = 4,
        /// <summary>
        /// 部分待发货
        /// </summary>
        部分待发货 = 21,
        /// <summary>
        /// 部分待收货
        /// </summary>
        部分待收货 = 41,
        /// <summary>
        /// 待收货（供应商物流单已发出）
        /// </summary>
        WaitForReceiving = 3
    }
}
