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
        // BLL DistributionMemberBll names: same values
        [Description("审核通过")]
        isPassAudit = 1,
        [Description("待审核")]
        applyAudit = 2,
        [Description("审核未通过")]
        notPassAudit = 3
    }
}
