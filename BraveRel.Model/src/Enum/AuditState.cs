namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 审核状态（1通过）
    /// Users: BraveRel.DAL/src/DistributionMemberDal.cs, BraveRel.WebService/src/CustomerOrderService.CartShareAndDistributorState.cs
    /// </summary>
    public enum AuditState
    {
        Agree = 1
    }
}
