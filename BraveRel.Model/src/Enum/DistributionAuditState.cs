namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 分销员审核状态（DistributionMember.AuditState 列；值同 EnumDistributionAudit）
    /// Users: BraveRel.WebService/src/CustomerOrderService.DistributionMembers.cs
    /// </summary>
    public enum DistributionAuditState
    {
        /// <summary>审核通过 = EnumDistributionAudit.PassAudit</summary>
        Success = 1,
        /// <summary>待审核 = EnumDistributionAudit.WaitAudit</summary>
        Verifing = 2,
        /// <summary>审核未通过 = EnumDistributionAudit.NoPassAudit</summary>
        UnSuccess = 3
    }
}
