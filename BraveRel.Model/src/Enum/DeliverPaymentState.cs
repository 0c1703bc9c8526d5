namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 交货提成付款状态（值同 EnumDeliverPaymentState：1待付款）
    /// Users: BraveRel.DAL/src/OrderDataDal.cs
    /// </summary>
    public enum DeliverPaymentState
    {
        NotPayment = 1
    }
}
