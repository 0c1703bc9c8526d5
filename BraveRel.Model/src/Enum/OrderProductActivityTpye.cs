using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 订单商品活动类型
    /// </summary>
    public enum OrderProductActivityTpye
    {
        /// <summary>
        /// 正常
        /// </summary>
        None = 0,
        /// <summary>
        /// 预售商品
        /// </summary>
        [Description("预售")]
        SalesPresell = 1,
        /// <summary>
        /// 促销商品
        /// </summary>
        [Description("促销")]
        Promotion = 2,
        /// <summary>
        /// 整屋商品
        /// </summary>
        [Description("全屋套餐")]
        WholeHouse = 3,
        // BLL CommBll names: same values
        [Description("预售")]
        SetSalesPresell = 1,
        [Description("促销")]
        SetPromotion = 2
    }
}
