/*
 * Two stock-out enums: a stock-out order's audit status, and the reason for a stock-out, with
 * codes 1 to 4 and 9.
 */
using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    public enum StockOutOrderType
    {
        [Description("待审核")]
        WaitAudit = 1,

        [Description("已审核")]
        CompleteAudit = 2,

        [Description("已取消")]
        OrderCancel = 3
    }

    public enum StockOutType
    {
        [Description("销售出库")]
        PurchaseOrders = 1,

        [Description("调拔出库")]
        StockTransfer = 2,

        /// <summary>
        /// StockInventory is 3 here but 4 in StockInType, so converting between the two enums by
        /// number changes the meaning.
        /// </summary>
        [Description("盘亏出库")]
        StockInventory = 3,

        [Description("采购退回")]
        ReturnBill = 4,

        [Description("其他入库")]
        其他入库 = 9
    }
}
