using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 包裹状态（只计算签收和发货）
    /// </summary>
    public enum EnumDeliverPackageState
    {
        /// <summary>
        /// 未签收
        /// </summary>
        [Description("未签收")]
        UnSign = 0,
        /// <summary>
        /// 运输中
        /// </summary>
        [Description("运输中")]
        Transmit = 1,
        /// <summary>
        /// 已入库
        /// </summary>
        [Description("已入库")]
        StockIn = 2,
        /// <summary>
        /// 已出库
        /// </summary>
        [Description("已出库")]
        StockOut = 3,
        /// <summary>
        /// 已签收
        /// </summary>
        [Description("已签收")]
        Sign = 4
    }
}
