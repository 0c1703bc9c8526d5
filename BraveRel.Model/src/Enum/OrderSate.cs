namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 新建订单的状态（OrderData.OrderState 列；值同 OrderState）
    /// Users: BraveRel.WebService/src/CustomerOrderService.AddOrder.cs
    /// </summary>
    public enum OrderSate
    {
        /// <summary>新订单，待订单审核 = OrderState.OrderCheck</summary>
        New = 1
    }
}
