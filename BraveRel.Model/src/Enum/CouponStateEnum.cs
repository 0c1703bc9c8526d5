using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 优惠券状态（值同 Enum_CouponState / CouponState；名称由 BLL CouponBll 经 EnumData.EnumToList 读 Description）
    /// Users: 006 CustomerOrderService.AreaTreeAndCoupons.cs, BLL CouponBll.cs
    /// </summary>
    public enum CouponStateEnum
    {
        [Description("未开始")]
        NotStart = 0,
        [Description("进行中")]
        normal = 1,
        [Description("已结束")]
        End = 2,
        [Description("已作废")]
        Cancel = 3
    }
}
