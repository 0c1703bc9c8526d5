using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 分销产品类型
    /// </summary>
    public enum DistributionProductType
    {
        /// <summary>
        /// 比例
        /// </summary>
        [Description("固定比例")]
        Radio = 1,
        /// <summary>
        /// 金额
        /// </summary>
        [Description("固定金额")]
        Amount = 2
    }
}
