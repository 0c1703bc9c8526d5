namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 订单付款状态（值同 OrderPaymentState：1待付款 2部分 3已付款）
    /// Users: BraveRel.BLL/src/ProceedsDataBll.cs, BraveRel.BLL/src/SupplierOrderBll.cs, BraveRel.BLL/src/WholeHouseBll.cs, BraveRel.DAL/src/ProceedsDataDal.cs, BraveRel.WebService/src/CustomerOrderService.ProceedsAndUpstreamOrder.asmx.cs, BraveRel.WebService/src/CustomerOrderService.cs
    /// </summary>
    public enum PaymentState
    {
        WaitingPayment = 1,
        HalfPay = 2,
        AlreadyPaid = 3,
        // WebService: = WaitingPayment, AlreadyPaid
        UNCOLLECTED = 1,
        YesPaid = 3,
        // BLL ProceedsDataBll/WholeHouseBll/SupplierOrderBll: same values; Confirming has no counterpart above
        NotPaid = 1,
        Unpaid = 1,
        PartPaid = 2,
        PartPayment = 2,
        Finished = 3,
        SurePayment = 3,
        Confirming = 4
    }
}
