/*
 * Stock-out order status for returns: awaiting audit (1), audited (2) or cancelled (3).
 */
using System;
using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    public enum ReturnOrdersStockOutState
    {
        [Description("出库单状态:待审核")]
        StockOut_WaitAudit = 1,

        [Description("出库单状态:已审核")]
        StockOut_CompleteAudit = 2,

        [Description("出库单状态:已取消")]
        StockOut_CancelOrder = 3,

        /// <summary>
        /// Value 4 is described as a return type, purchase return, rather than an order status.
        /// </summary>
        [Description("退货类型：采购退回")]
        ReturnPurchaseOrders = 4,
    }

}
