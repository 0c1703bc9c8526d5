/*
 * Two stock-in enums. The first is a stock-in order's audit status: pending, audited or cancelled.
 * The second is the reason for a stock-in: purchase, transfer, sales return, stock-count surplus,
 * production or other.
 */
using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    public enum StockInOrderType
    {
        [Description("待审核")]
        WaitAudit = 1,

        [Description("已审核")]
        CompleteAudit = 2,

        [Description("已取消")]
        OrderCancel = 3
    }

    public enum StockInType
    {
        [Description("采购入库")]
        PurchaseOrders = 1,

        [Description("调拔入库")]
        StockTransfer = 2,

        [Description("销售退货")]
        ReturnBill = 3,

        [Description("盘盈入库")]
        StockInventory = 4,

        [Description("生产入库")]
        StockIn = 5,

        [Description("其他入库")]
        其他入库 = 9
    }
}
