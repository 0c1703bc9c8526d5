namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 分销员审核状态（值同 EnumDistributionAudit：1通过 3拒绝）
    /// Users: BraveRel.WebService/src/SmallService.cs
    /// </summary>
    public enum DisMemberAuditState
    {
        AuditState = 1,
        RefuseState = 3
    }
}
