using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// Audit state of a deliver shop; None (0) is the default value and shows as "-".
    /// </summary>
    public enum DeliverShopAuditState
    {
        /// <summary>
        /// 无
        /// </summary>
        [Description("-")]
        None = 0,
        /// <summary>
        /// 审核状态-待审核
        /// </summary>
        [Description("待审核")]
        Wait = 1,

        /// <summary>
        /// 审核状态-审核通过
        /// </summary>
        [Description("审核通过")]
        Success =2,

        /// <summary>
        /// 审核状态-审核不通过
        /// </summary>
        [Description("审核不通过")]
        Fail =3,
    }
}
