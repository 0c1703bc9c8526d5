namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 审核状态（1通过）
    /// Users: 003_BraveRelDAL/DistributionMemberDal.cs, 006_BraveRelWebService/CustomerOrderService.15.cs
    /// </summary>
    public enum AuditState
    {
        Agree = 1
    }
}
