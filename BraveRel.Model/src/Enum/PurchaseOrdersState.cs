/*
 * Stock-in progress of a purchase order: nothing received (0, also the unset value), part received
 * (1) or all received (2).
 */
using System;
using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    public enum PurchaseOrdersState
    {
        //单据状态:0待入库；1部分入库；2全部入库

        [Description("待入库")]
        None = 0,

        [Description("部分入库")]
        PartStockIn = 1,

        [Description("全部入库")]
        CompleteStockIn = 2
    }
}
