namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 优惠券领取记录状态（值同 BLL CouponUseState：1未使用 2已使用 3已过期）
    /// Users: BraveRel.DAL/src/CouponDal.cs, BraveRel.DAL/src/CouponRecordDal.cs
    /// </summary>
    public enum CouponRecordState
    {
        /// <summary>
        /// 未使用
        /// </summary>
        NotPay = 1,
        已领取 = 1,
        /// <summary>
        /// 已使用
        /// </summary>
        IsPay = 2,
        Overdue = 3,
        已作废 = 4
    }
}
