namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 优惠券类型
    /// Users: BraveRel.BLL/src/CouponBll.cs
    /// </summary>
    public enum Enum_CouponType
    {
        全店店铺券 = 1,
        全店商品券 = 2,
        全店运费券 = 3,
        单品商品券 = 4
    }
}
