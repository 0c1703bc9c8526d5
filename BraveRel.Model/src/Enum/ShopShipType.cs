/*
 * Shipping method: logistics (0, also the unset value), express courier (1) or delivery (2).
 */
using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    public enum ShopShipType
    {
        [Description("物流")]
        Logistic = 0,

        [Description("快递")]
        Express = 1,

        [Description("配送")]
        Delivery = 2
    }
}
