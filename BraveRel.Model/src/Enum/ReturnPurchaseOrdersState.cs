/*
 * Stock-out progress of a purchase return: nothing shipped out (0, also the unset value), part
 * shipped (1) or all shipped (2).
 */
using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    public enum ReturnPurchaseOrdersState
    {
        //退货单状态：0 待出库, 1部分出库, 2全部出库

        [Description("待出库")]
        None = 0,

        [Description("部分出库")]
        PartStockOut = 1,

        [Description("全部出库")]
        CompleteStockOut = 2
      }
}
