namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 分销佣金发放方式
    /// Users: BraveRel.BLL/src/DistributionCommissionQueueBll.cs
    /// </summary>
    public enum DistributionPaymentType
    {
        微信企业付款 = 1
    }
}
