namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 订单商品活动类型（值同 OrderProductActivityTpye）
    /// Users: BraveRel.BLL/src/WholeHouseBll.cs
    /// </summary>
    public enum ActivityTpye
    {
        PromotionProductSalesType = 2
    }
}
