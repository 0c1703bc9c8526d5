#region << using >>

using System.ComponentModel;

#endregion

namespace BraveRel.Model.Enum
{

    /// <summary>
    /// 积分客户类型
    /// </summary>
    public enum PointCustomerType
    {

        /// <summary>
        /// 无
        /// </summary>
        [Description("-")] None,

        /// <summary>
        /// 多级客户
        /// </summary>
        [Description("多级客户")] Agency,

        /// <summary>
        /// 普通客户
        /// </summary>
        [Description("普通客户")] Normal,

        /// <summary>
        /// 注册客户
        /// </summary>
        [Description("注册客户")] Register,

        /// <summary>
        /// 分销员
        /// </summary>
        [Description("分销员")] DistributionMember,

        /// <summary>
        /// 分销客户
        /// </summary>
        [Description("分销客户")] Distribution
    }
}
