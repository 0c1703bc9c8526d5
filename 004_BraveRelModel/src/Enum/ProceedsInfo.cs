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
        DeliverCommission=15//交货提成
    }
}
