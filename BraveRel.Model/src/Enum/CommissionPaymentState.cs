namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 佣金发放记录状态（值同 DistributionPayState：2发放成功）
    /// Users: BraveRel.DAL/src/DistributionCommissionGrantDal.cs
    /// </summary>
    public enum CommissionPaymentState
    {
        Completed = 2
    }
}
