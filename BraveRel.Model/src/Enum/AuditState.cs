namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 审核状态（1通过）
    /// Users: BraveRel.DAL/DistributionMemberDal.cs, BraveRel.WebService/CustomerOrderService.CartShareAndDistributorState.cs
    /// </summary>
    public enum AuditState
    {
        Agree = 1
    }
}
