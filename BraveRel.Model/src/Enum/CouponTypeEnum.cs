using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 优惠券类型（值同 Enum_CouponType / CouponType）；Description 为名称，Code 为券号前缀（BLL CouponBll.GetTypeCode）
    /// Users: BLL CouponBll.cs (EnumData.EnumToList)
    /// </summary>
    public enum CouponTypeEnum
    {
        [Description("全店店铺券")]
        [Code("DP")]
        全店店铺券 = 1,
        [Description("全店商品券")]
        [Code("SP")]
        全店商品券 = 2,
        [Description("全店运费券")]
        [Code("YF")]
        全店运费券 = 3,
        [Description("单品商品券")]
        [Code("DS")]
        单品商品券 = 4,
        [Description("新包客户领取优惠券")]
        [Code("XK")]
        新包客户领取优惠券 = 5
    }
}
