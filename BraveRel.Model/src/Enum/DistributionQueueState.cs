namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 分销佣金发放队列状态
    /// Users: BraveRel.BLL/src/DistributionCommissionQueueBll.cs
    /// </summary>
    public enum DistributionQueueState
    {
        未发放 = 0
    }
}
