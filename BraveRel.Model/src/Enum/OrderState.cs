#region << using >>

using System.ComponentModel;

#endregion

namespace BraveRel.Model.Enum
{

    /// <summary>
    /// 订单状态
    /// </summary>
    public enum OrderState
    {
        #region << 订单状态 >>
        /// <summary>
        /// 无
        /// </summary>
        None = 0,

        /// <summary>
        /// 待订单审核
        /// </summary>
        [Description("待订单审核")]
        OrderCheck = 1,

        /// <summary>
        /// 待财务审核
        /// </summary>
        [Description("待财务审核")]
        FinanceCheck = 2,

        /// <summary>
        /// 待出库
        /// </summary>
        [Description("待出库")]
        OutPutCheck = 3,

        /// <summary>
        /// 待发货(已出库)
        /// </summary>
        [Description("待发货")]
        ShipmentsCheck = 4,

        /// <summary>
        /// 待收货
        /// </summary>
        [Description("待收货")]
        ReceiveCheck = 5,

        /// <summary>
        /// 已完成
        /// </summary>
        [Description("已完成")]
        Complete = 6,

        /// <summary>
        /// 已作废
        /// </summary>
        [Description("已作废")]
        Cancel = 7,

        /// <summary>
        /// 部分出库
        /// </summary>
        [Description("部分出库")]
        PartOutput = 8,
        #endregion
        // Names used by BLL/DAL/WebService (cast to int): same values as the states above
        Ungenerated = 0,
        [Description("待订单审核")]
        WaitOrderCheck = 1,
        [Description("待财务审核")]
        Check = 2, // OutStock "订单未审核" refuses < Check, SupplierOrderBll "只有已确认的" skips <= Check
        [Description("待订单审核")]
        Submit = 1,
        [Description("待订单审核")]
        Order = 1,
        [Description("待订单审核")]
        Create = 1,
        [Description("待订单审核")]
        TODO = 1,
        [Description("待财务审核")]
        WaitFinanceCheck = 2,
        [Description("待出库")]
        WaitOutput = 3,
        [Description("待出库")]
        InProcess = 3,
        [Description("待发货")]
        WaitShipments = 4,
        [Description("待发货")]
        OutStock = 4,
        [Description("待收货")]
        WaitReceive = 5,
        [Description("已完成")]
        Finish = 6,
        [Description("已作废")]
        Zuofei = 7,
        [Description("已作废")]
        Discard = 7,
        [Description("已作废")]
        Reject = 7,
        [Description("已作废")]
        CANCEL = 7,
        [Description("已作废")]
        AlreadyCanceled = 7,
        [Description("已作废")]
        INVALID = 7,
        [Description("已作废")]
        Invalid = 7,
        [Description("已作废")]
        已作废 = 7
    }

    /// <summary>
    /// Unlike OrderState, Normal here is 0, so a defaulted field reads as Normal rather than as no
    /// state. Close is 1. The two enums are separate values and are not numerically
    /// interchangeable.
    /// </summary>
    public enum OrderStateERP
    {
        /// <summary>
        /// 正常
        /// </summary>
        [Description("正常")]
        Normal = 0,

        /// <summary>
        /// 关闭
        /// </summary>
        [Description("关闭")]
        Close = 1

    }
}
