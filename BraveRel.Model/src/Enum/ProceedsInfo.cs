namespace BraveRel.Model.Enum
{
    /// <summary>
    /// Kind of money record. The numbers are not in order, so go by value and not by position.
    /// </summary>
    public enum ProceedsInfo
    {
        Charge = 1,
        ReturnPoint = 5,
        Refund = 6,
        unloadingCharge = 8,
        OtherRecharge = 2,
        OrderPayment = 3,
        unloadingDdeduct = 9,
        OtherRefund = 7,
        OtherPayment = 4,
        InvalidRecharge = 10,
        InvalidDdeduct = 11,
        CreditGranting = 12,
        DistributionPay = 13,
        SupplierOrderPayment = 14,//供应商打款单
        DeliverCommission=15,//交货提成
        // BLL ProceedsDataBll, DistributionCommissionGrantBll: Order = OrderPayment, ProceedCommission = DeliverCommission
        Order = 3,
        InvalidOrderPayment = 16,
        Mobile = 3, // order payments (= OrderPayment)
        NoOrder = 1, // a top-up without an order (AddDepositProceeds) = Charge
        OrderCheck = 19,
        ProceedCommission = 15,
        ReturnInvalid = 20,
        余额支付 = 21,
        相抵 = 22,
        // DAL OrderDataDal: OrderCanceledRefund = Refund, DepositPayment = 余额支付
        OrderCanceledRefund = 6,
        DepositPayment = 21,
        OrderCanceledRefundToDeposit = 23
    }
}
