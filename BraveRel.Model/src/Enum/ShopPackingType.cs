/*
 * Shop packaging: neutral (0, also the unset value) or own-brand OEM (1).
 */
using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    public enum ShopPackingType
    {
        [Description("中性包装")]
        Neutral = 0,

        [Description("贴牌包装")]
        OEM = 1
    }

}
