namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 优惠券使用状态（查询条件）
    /// Users: BraveRel.BLL/src/CouponAgencyBll.cs
    /// </summary>
    public enum CouponUseState
    {
        NoUse = 1,
        Used = 2,
        Invalid = 3
    }
}
