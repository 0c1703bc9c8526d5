namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 分销佣金计算方式
    /// Users: 003_BraveRelDAL/DistributionCommissionGrantDal.cs, 006_BraveRelWebService/CustomerOrderService.17.cs, 006_BraveRelWebService/CustomerOrderService.3.cs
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
        Quantity = 2
    }
}
