namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 改单方式
    /// Users: BraveRel.BLL/src/OrderDataBll.ChecksAndUpstreamOrder.cs
    /// </summary>
    public enum WayOfAmendOrder
    {
        /// <summary>
        /// 作废修改
        /// </summary>
        ByVoidupdate = 1,
        /// <summary>
        /// 单改单
        /// </summary>
        ByUpdate = 2
    }
}
