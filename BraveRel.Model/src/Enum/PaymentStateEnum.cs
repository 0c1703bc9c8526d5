namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 订单付款状态（值同 OrderPaymentState：0无 1待付款）
    /// Users: BraveRel.BLL/src/OrderDataBll.ConfirmAndCancel.cs, BraveRel.WebService/src/CustomerOrderService.AddOrder.cs, BraveRel.WebService/src/SystemService.cs
    /// </summary>
    public enum PaymentStateEnum
    {
        No = 0,
        Save = 0,
        NoPayment = 1,
        NotPay = 1
    }
}
