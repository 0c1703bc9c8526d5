namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 佣金结算状态（值同 SettlementStatus：1未结算 4取消 5结算中；7退单）
    /// Users: BraveRel.DAL/src/OrderDataDal.cs
    /// </summary>
    public enum CommissionSettlementType
    {
        NotSettlement = 1,
        Cancel = 4,
        PayMiddle = 5,
        Return = 7
    }
}
