namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 订单状态（值同 OrderState：1待订单审核）
    /// Users: BraveRel.WebService/src/CustomerOrderService.OrderCheckAndCancel.svc.cs
    /// </summary>
    public enum Enum_Order_State
    {
        check = 1
    }
}
