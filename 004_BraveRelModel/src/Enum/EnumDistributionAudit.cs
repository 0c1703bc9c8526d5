using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 申请条件审核情况
    /// </summary>
    public enum EnumDistributionAudit
    {
        /// <summary>
        /// 审核通过
        /// </summary>
        [Description("审核通过")]
        PassAudit =1,
        /// <summary>
        /// 待审核
        /// </summary>
        [Description("待审核")]
        WaitAudit = 2,

        /// <summary>
        /// 审核未通过
        /// </summary>
        [Description("审核未通过")]
        NoPassAudit = 3,
    }
}
