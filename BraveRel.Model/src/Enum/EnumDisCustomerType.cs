namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 客户类型
    /// </summary>
    public enum EnumDisCustomerType
    {
        /// <summary>
        /// 一般客户
        /// </summary>
        GeneralCustomer = 0,

        /// <summary>
        /// 分销客户
        /// </summary>
        DistributionCustomer = 1,

        /// <summary>
        /// 分销会员
        /// </summary>
        DistributionMember =2
    }
}
