namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 订单付款状态（值同 OrderPaymentState：0无 1待付款）
    /// Users: BraveRel.BLL/OrderDataBll.2.cs, BraveRel.WebService/CustomerOrderService.9.cs, BraveRel.WebService/SystemService.cs
    /// </summary>
    public enum PaymentStateEnum
    {
        No = 0,
        Save = 0,
        NoPayment = 1,
        NotPay = 1
    }
}
