using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 调拨单状态
    /// </summary>
    public enum EnumStockTransferState
    {
        /// <summary>
        /// 在途中
        /// </summary>
        [Description("在途中")]
        None = 0,
        /// <summary>
        /// 已完成
        /// </summary>
        [Description("已完成")]
        StockIn =1,
        /// <summary>
        /// 已作废
        /// </summary>
        [Description("已作废")]
        Invalid = 2
    }
}
