namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 分销员审核状态（1已通过）
    /// Users: BraveRel.DAL/src/MemberPointCustomerLogDal.cs
    /// </summary>
    public enum DistributionMemberState
    {
        Applyed = 1
    }
}
