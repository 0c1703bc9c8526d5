using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 分销是否启用
    /// </summary>
    public enum EnumDistributionUse
    {
        /// <summary>
        /// 开启中
        /// </summary>
        [Description("开启中")]
        Open = 1,

        /// <summary>
        /// 已禁用
        /// </summary>
        [Description("已禁用")]
        Disabled = 2,
        // BLL DistributionMemberBll names: same values
        [Description("开启中")]
        IsUse = 1,
        [Description("已禁用")]
        NotUse = 2
    }
}
