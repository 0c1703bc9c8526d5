using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 退货单退款状态
    /// </summary>
    public enum EnumReturnBillRefundState
    {
        /// <summary>
        /// 未退款
        /// </summary>
        [Description("未退款")]
        None = 0,
        /// <summary>
        /// 部分退款
        /// </summary>
        [Description("部分退款")]
        Part = 1,
        /// <summary>
        /// 已退款
        /// </summary>
        [Description("已退款")]
        Refunded = 2,
        /// <summary>
        /// 已作废
        /// </summary>
        [Description("已作废")]
        Invalid = 4
    }
}
