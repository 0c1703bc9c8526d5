namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 分销佣金计算方式
    /// Users: BraveRel.DAL/src/DistributionCommissionGrantDal.cs, BraveRel.WebService/src/CustomerOrderService.DistributionMembers.cs, BraveRel.WebService/src/CustomerOrderService.RegistrationAndMultiLevel.cs
    /// </summary>
    public enum DistributionType
    {
        /// <summary>
        /// 按金额
        /// </summary>
        Amount = 1,
        /// <summary>
        /// 按数量
        /// </summary>
        Quantity = 2,
        // WebService (DistributionLevel/distribution mode): 0 direct sale, 1 common, 2 platform
        DirectSale = 0,
        Platfom = 2,
        CommonDistribution = 1
    }
}
