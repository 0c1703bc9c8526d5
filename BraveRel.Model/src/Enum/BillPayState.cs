namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 单据付款状态（值同 OrderPaymentState：3已付款）
    /// Users: BraveRel.WebService/src/CustomerOrderService.OrderPayAndList.cs
    /// </summary>
    public enum BillPayState
    {
        已付款 = 3
    }
}
