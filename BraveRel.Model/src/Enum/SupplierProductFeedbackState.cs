/*
 * Feedback state of a supplier order line. It runs from none (0) through not yet purchased,
 * pending, processed, voided, awaiting shipment and awaiting receipt, up to partial shipment (8).
 */
using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    public enum SupplierProductFeedbackState
    {
        [Description("无")]
        None = 0,

        [Description("未采购")]
        WaitPurchase = 1,

        [Description("待处理")]
        WaitProcess = 2,

        [Description("已处理")]
        Processed = 3,

        [Description("已作废")]
        Cancel = 4,

        [Description("待发货")]
        ShipmentsCheck = 5,

        [Description("待收货")]
        ReceiveCheck = 6,

        [Description("待发货(部分)")]
        PartShipmentsCheck = 8,
        // BLL SupplierOrderBll, SupplyOrderBll: NoFeedback = None, Finish = Processed, CancelOrder = Cancel
        [Description("无")]
        NoFeedback = 0,
        [Description("已处理")]
        Finish = 3,
        [Description("已作废")]
        CancelOrder = 4,
        /// <summary>
        /// Complete (7), FinishTotalStock (9) and PurchasePart (10) fill codes 7 and 9 and extend
        /// the range to 10; none of them has a Description.
        /// </summary>
        Complete = 7,
        FinishTotalStock = 9,
        PurchasePart = 10
    }
}
