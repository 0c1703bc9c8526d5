namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 订单商品活动类型（Order_product_mid.ActivityTpye 列；值同 OrderProductActivityTpye）
    /// Users: BraveRel.WebService/src/CustomerOrderService.AddOrder.cs
    /// </summary>
    public enum ActivityTypeEnum
    {
        /// <summary>普通商品 = OrderProductActivityTpye.None</summary>
        NormalProduct = 0,
        /// <summary>预售 = OrderProductActivityTpye.SalesPresell</summary>
        SalesPresell = 1
    }
}
