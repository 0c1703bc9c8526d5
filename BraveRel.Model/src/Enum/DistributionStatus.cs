namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 分销员审核状态（值同 EnumDistributionAudit：1已通过）
    /// Users: BraveRel.DAL/src/DistributionCommissionGrantDal.cs
    /// </summary>
    public enum DistributionStatus
    {
        Audited = 1
    }
}
