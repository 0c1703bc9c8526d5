/*
 * Supplier operations; the only code is 1, for taking a product off sale.
 */
using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    public enum SupplierOperationType
    {
        [Description("商品下架")]
        PutawayDown = 1
    }
}
