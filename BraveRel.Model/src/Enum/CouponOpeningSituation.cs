namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 优惠券领取状态
    /// Users: BraveRel.BLL/src/CouponAgencyBll.cs
    /// </summary>
    public enum CouponOpeningSituation
    {
        /// <summary>
        /// 已领取
        /// </summary>
        Learned = 1
    }
}
