using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 库存变更记录类型
    /// </summary>
    public enum EnumStockRecordType
    {
        /// <summary>
        /// 出库
        /// </summary>
        [Description("出库")]
        StockOut = 1,
        /// <summary>
        /// 入库
        /// </summary>
        [Description("入库")]
        StockIn = 2,
        /// <summary>
        /// 盘点
        /// </summary>
        [Description("盘点")]
        Check = 3,
        /// <summary>
        /// 手动修改
        /// </summary>
        [Description("手动修改")]
        ManualModify = 4,
        /// <summary>
        /// 采购入库
        /// </summary>
        [Description("采购入库")]
        PoStockIn =5,
        /// <summary>
        /// 撤消采购入库
        /// </summary>
        [Description("撤消采购入库")]
        RetPoStockIn=6,
        /// <summary>
        /// 采购退货出库
        /// </summary>
        [Description("采购退货出库")]
        RetPoStockOut=7,
        /// <summary>
        /// 撤消采购退货出库
        /// </summary>
        [Description("撤消采购退货出库")]
        CancelPoStockOut = 8,
        /// <summary>
        /// 合并出库
        /// </summary>
        [Description("合并出库")]
        MergeOutputStockOut=9,
        /// <summary>
        /// 撤消合并出库
        /// </summary>
        [Description("撤消合并出库")]
        CancelMergeOutputStockOut=10,
        /// <summary>
        /// 调拨入库
        /// </summary>
        [Description("调拨入库")]
        TransferStockIn = 11,
        /// <summary>
        /// 调拨出库
        /// </summary>
        [Description("调拨出库")]
        TransferStockOut =12,
    }
}
