using System;
using BraveRel.Model.Enum;
using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// How a SKU was bought: by the shop itself, by someone else for it, or as a renewal.
    /// </summary>
    public enum ProSKUPurchaseMethod
    {
        /// <summary>
        /// 自主
        /// </summary>
        [Description("自主")]
        Autonomy = 1,
        /// <summary>
        /// 代买
        /// </summary>
        [Description("代买")]
        OthersBuy = 2,
        /// <summary>
        /// 续费
        /// </summary>
        [Description("续费")]
        ReNew = 3
    }
}
