/*
 * Who pays return freight: the buyer (0, also the unset value) or the seller (1).
 */
using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    public enum ShopReturnType
    {
        [Description("买家承担运费")]
        Buyer = 0,

        [Description("卖家承担运费")]
        Seller = 1
    }
}
