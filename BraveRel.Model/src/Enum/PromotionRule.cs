/*
 * Promotion rules formed by crossing a trigger with a reward. The trigger is either an item count
 * reaching a threshold (codes 1 to 3) or an order amount reaching one (codes 4 to 6). The reward
 * is a free gift, a reduction or a discount.
 */
using System;
using System.ComponentModel;
namespace BraveRel.Model.Enum
{ 
    public enum PromotionRule
    {
        [Description("数量满赠")]
        CountFullAndPresend = 1,

        /// <summary>
        /// Going by the Descriptions, a count threshold met gives a reduction here (2) and a
        /// discount in the next code (3).
        /// </summary>
        [Description("数量满降")]
        CountFullAndDown = 2,

        [Description("数量满折")]
        CountFullAndDiscount = 3,

        [Description("金额满赠")]
        SumFullAndPresend = 4,

        [Description("金额满减")]
        SumFullAndSubtract = 5,

        [Description("金额满折")]
        SumFullAndDiscount = 6,
        // BLL PromotionDataBll: count-based (FullGift/FullReduce/FullDiscount) and sum-based (FullGiftMoney/AppreciablyNarrow/AppreciablyNarrowDiscount) = the rules above
        [Description("数量满赠")]
        FullGift = 1,
        /// <summary>
        /// FullReduce and the names that follow repeat codes 2 to 6. A stored 5 therefore equals
        /// both SumFullAndSubtract and AppreciablyNarrow.
        /// </summary>
        [Description("数量满降")]
        FullReduce = 2,
        [Description("数量满折")]
        FullDiscount = 3,
        [Description("金额满赠")]
        FullGiftMoney = 4,
        [Description("金额满减")]
        AppreciablyNarrow = 5,
        [Description("金额满折")]
        AppreciablyNarrowDiscount = 6
    }
}
