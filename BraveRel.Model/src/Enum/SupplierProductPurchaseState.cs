/*
 * How a supplier order line is purchased: not yet (0, also the unset value), into stock (1), or
 * shipped directly to the customer (2). Normal, Stock and PurchaseOrder are same-valued aliases.
 */
using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    public enum SupplierProductPurchaseState
    {
        [Description("未采购")]
        WaitPurchase = 0,

        [Description("采购至仓库")]
        PurchaseToStock = 1,

        [Description("代发至客户")]
        PurchaseToCustomer = 2,
        // BLL SupplierOrderBll, SupplyOrderBll: = WaitPurchase, PurchaseToStock, PurchaseToCustomer
        [Description("未采购")]
        Normal = 0,
        [Description("采购至仓库")]
        Stock = 1,
        [Description("代发至客户")]
        PurchaseOrder = 2
    }
}
