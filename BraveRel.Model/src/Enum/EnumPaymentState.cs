namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 退货单明细所属订单付款状态（值同 OrderPaymentState：3已付款）
    /// Users: BraveRel.BLL/ReturnBillBll.cs
    /// </summary>
    public enum EnumPaymentState
    {
        PAYMENTED = 3
    }
}
