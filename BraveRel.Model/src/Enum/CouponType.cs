namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 优惠券类型（接 Enum_CouponType 1-4）
    /// Users: BraveRel.DAL/src/CouponDal.cs
    /// </summary>
    public enum CouponType
    {
        新包客户领取优惠券 = 5
    }
}
