namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 供应商订单收款状态（值同 PaymentState：1待收款 2部分收款 3已收款）
    /// Users: BraveRel.BLL/src/SupplyOrderBll.cs
    /// </summary>
    public enum SupplierProductPaymentState
    {
        WaitProceeds = 1,
        PortionProcceds = 2,
        ProcceedsComplete = 3
    }
}
