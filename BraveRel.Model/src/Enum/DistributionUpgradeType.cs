using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 分销升级类型
    /// </summary>
    public enum DistributionUpgradeType
    {
        /// <summary>
        /// 条件升级
        /// </summary>
        [Description("条件升级")]
        Condition = 1,
        /// <summary>
        /// 缴费升级
        /// </summary>
        [Description("缴费升级")]
        Pay = 2,
        /// <summary>
        /// 强制变动
        /// </summary>
        [Description("强制变动")]
        Force = 3,
    }
}
