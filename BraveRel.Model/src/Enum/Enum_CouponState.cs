namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 优惠券状态
    /// Users: BraveRel.BLL/src/CouponBll.cs
    /// </summary>
    public enum Enum_CouponState
    {
        未开始 = 0,
        已开始 = 1,
        End = 2
    }
}
