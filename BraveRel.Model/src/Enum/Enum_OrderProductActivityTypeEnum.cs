namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 订单商品活动类型（接 OrderProductActivityTpye 0-3）
    /// Users: BraveRel.BLL/src/CouponBll.cs
    /// </summary>
    public enum Enum_OrderProductActivityTypeEnum
    {
        优惠券 = 4
    }
}
