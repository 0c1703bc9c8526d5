using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 商品审核状态
    /// </summary>
    public enum EnumProductAuditState
    {
        /// <summary>
        /// 无需审核
        /// </summary>
        [Description("无须审核")]
        None = 0,
        /// <summary>
        /// 待审核
        /// </summary>
        [Description("待审核")]
        WaitAudit = 1,
        /// <summary>
        /// 强制下架
        /// </summary>
        [Description("强制下架")]
        CoerceSoldout = 2,
        /// <summary>
        /// 审核通过
        /// </summary>
        [Description("审核通过")]
        AuditPass = 3,
        /// <summary>
        /// 审核不通过
        /// </summary>
        [Description("审核不通过")]
        AuditNotPass = 4
    }
}
