using System;
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// Scope a promotion applies to: one product, a whole order, or a combined set.
    /// </summary>
    public enum PromotionCategory
    {
        /// <summary>
        /// 单品
        /// </summary>
        ProductPromotion = 1,
        /// <summary>
        /// 订单
        /// </summary>
        OrderPromotion = 2,
        /// <summary>
        /// 组合
        /// </summary>

        CombinedPromotion = 3,
        // BLL PromotionDataBll: 赠品活动 (order line ActivityTpye)
        sendactivities = 4
    }
}
