using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 单物流状态
    /// </summary>
    public enum EnumDeliverLogisticState
    {
        /// <summary>
        /// 无（默认）
        /// </summary>
        [Description("-")]
        None = 0,
        /// <summary>
        /// 已下单
        /// </summary>
        [Description("已下单")]
        Order = 1,
        /// <summary>
        /// 部分入库
        /// </summary>
        [Description("部分入库")]
        PartStockIn=2,
        /// <summary>
        /// 已入库
        /// </summary>
        [Description("已入库")]
        StockIn=3,
        /// <summary>
        /// 部分出库
        /// </summary>
        [Description("部分出库")]
        PartStockOut=4,
        /// <summary>
        /// 已出库
        /// </summary>
        [Description("已出库")]
        StockOut = 5,
        /// <summary>
        /// 部分签收
        /// </summary>
        [Description("部分签收")]
        PartComplete=6,
        /// <summary>
        /// 已签收
        /// </summary>
        [Description("已签收")]
        Complete = 7
    }
}
