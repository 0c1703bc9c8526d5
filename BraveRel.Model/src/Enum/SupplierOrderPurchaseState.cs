/*
 * Distribution progress of a supplier order: none (1), all (2) or part (3). Because partial is the
 * highest code, ordering by value does not follow progress.
 */
using System;
using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    public enum SupplierOrderPurchaseState
    {
        [Description("未分发")]
        WaitPurchase = 1,

        [Description("全部分发")]
        AllPurchase = 2,

        [Description("部分分发")]
        PartPurchase = 3
    }
}
