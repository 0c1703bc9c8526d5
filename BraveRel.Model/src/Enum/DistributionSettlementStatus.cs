namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 分销佣金结算状态（SettlementStatus 列，值同 SettlementStatus：5结算中 6部分发放）
    /// Users: BraveRel.BLL/src/DistributionCommissionGrantBll.cs
    /// </summary>
    public enum DistributionSettlementStatus
    {
        结算中 = 5,
        部分发放 = 6
    }
}
