using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 代发订单付款状态
    /// </summary>
    public enum EnumDeliverPaymentState
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        /// <summary>
        /// 待结清
        /// </summary>
        [Description("待结清")]
        Wait = 1,
        /// <summary>
        /// 部分结清
        /// </summary>
        [Description("部分结清")]
        Part = 2,
        /// <summary>
        /// 已结清
        /// </summary>
        [Description("已结清")]
        All = 3
    }
}
