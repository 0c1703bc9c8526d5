namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 分销佣金发放来源
    /// Users: BraveRel.DAL/src/DistributionCommissionGrantDal.cs
    /// </summary>
    public enum AffiliationPaymentType
    {
        /// <summary>
        /// 自购
        /// </summary>
        SelfPurchase = 1
    }
}
