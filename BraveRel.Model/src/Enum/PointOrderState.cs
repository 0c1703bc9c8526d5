#region << using >>

using System.ComponentModel;

#endregion

namespace BraveRel.Model.Enum
{

    /// <summary>
    /// 积分订单状态
    /// </summary>
    public enum PointOrderState
    {

        /// <summary>
        /// 无
        /// </summary>
        None,

        /// <summary>
        /// 待审核
        /// </summary>
        [Description("待审核")] WaitCheck,

        /// <summary>
        /// 待发货
        /// </summary>
        [Description("待发货")] WaitShipment,

        /// <summary>
        /// 已发货
        /// </summary>
        [Description("已发货")] Shipment,

        /// <summary>
        /// 已作废
        /// </summary>
        [Description("已作废")] Cancel
    }
}
