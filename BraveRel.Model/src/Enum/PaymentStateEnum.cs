namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 订单付款状态（值同 OrderPaymentState：0无 1待付款）
    /// Users: BraveRel.BLL/OrderDataBll.ConfirmAndCancel.cs, BraveRel.WebService/CustomerOrderService.AddOrder.cs, BraveRel.WebService/SystemService.cs
    /// </summary>
    public enum PaymentStateEnum
    {
        No = 0,
        Save = 0,
        NoPayment = 1,
        NotPay = 1
    }
}
