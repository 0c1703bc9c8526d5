namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 订单付款状态（值同 OrderPaymentState：0无 1待付款）
    /// Users: 001_BraveRelBLL/OrderDataBll.2.cs, 006_BraveRelWebService/CustomerOrderService.9.cs, 006_BraveRelWebService/SystemService.cs
    /// </summary>
    public enum PaymentStateEnum
    {
        No = 0,
        Save = 0,
        NoPayment = 1,
        NotPay = 1
    }
}
