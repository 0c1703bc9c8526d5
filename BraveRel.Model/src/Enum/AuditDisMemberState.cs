namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 分销员审核状态（值同 EnumDistributionAudit：1已通过）
    /// Users: BraveRel.BLL/src/FloorBLL.cs
    /// </summary>
    public enum AuditDisMemberState
    {
        Reviewed = 1
    }
}
