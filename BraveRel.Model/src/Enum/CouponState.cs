namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 优惠券状态（值同 Enum_CouponState：1已开始/推广中）
    /// Users: BraveRel.DAL/src/CouponDal.cs
    /// </summary>
    public enum CouponState
    {
        推广中 = 1,
        已作废 = 3
    }
}
