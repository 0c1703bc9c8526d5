namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 订单付款状态（值同 OrderPaymentState：0未生成）
    /// Users: BraveRel.BLL/src/OrderDataBll.AutoGenerateAndCommission.cs
    /// </summary>
    public enum OrderPayState
    {
        Ungenerated = 0
    }
}
