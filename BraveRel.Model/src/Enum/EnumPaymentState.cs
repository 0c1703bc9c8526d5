namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 退货单明细所属订单付款状态（值同 OrderPaymentState：3已付款）
    /// Users: BraveRel.BLL/src/ReturnBillBll.cs
    /// </summary>
    public enum EnumPaymentState
    {
        PAYMENTED = 3
    }
}
