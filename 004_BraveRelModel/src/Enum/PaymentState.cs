namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 订单付款状态（值同 OrderPaymentState：1待付款 2部分 3已付款）
    /// Users: 001_BraveRelBLL/ProceedsDataBll.cs, 001_BraveRelBLL/SupplierOrderBll.cs, 001_BraveRelBLL/WholeHouseBll.cs, 003_BraveRelDAL/ProceedsDataDal.cs, 006_BraveRelWebService/CustomerOrderService.2.asmx.cs, 006_BraveRelWebService/CustomerOrderService.cs
    /// </summary>
    public enum PaymentState
    {
        WaitingPayment = 1,
        HalfPay = 2,
        AlreadyPaid = 3
    }
}
