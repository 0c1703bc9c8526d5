/*
 * An event that changes a purchase's in-transit quantity: an order is created, deleted or changed
 * (an update or a stock-in audit), or a stock-in audit is reversed.
 */
using System;
using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    public enum PurchaseIntransitQtyState
    {
        [Description("新增订单")]
        Create_Order = 1,

        [Description("删除订单")]
        Delete_Order = 2,

        [Description("变更订单:更新、入库审核")]
        Modifier_Order = 3,

        [Description("撤消入库审核")]
        RetStockIn = 4
    }
}
