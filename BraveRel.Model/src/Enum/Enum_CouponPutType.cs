namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 优惠券投放方式（PutType：0手动领取 1自动弹出）
    /// Users: BraveRel.BLL/src/CouponBll.cs
    /// </summary>
    public enum Enum_CouponPutType
    {
        自动端上 = 1
    }
}
