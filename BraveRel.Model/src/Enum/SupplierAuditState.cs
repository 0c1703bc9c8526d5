using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// Audit state of a supplier. There is no zero value, so 0 is not a valid state.
    /// </summary>
    public enum SupplierAuditState
    {
        /// <summary>
        /// 待审核
        /// </summary>
        [Description("待审核")]
        WaitAudit = 1,
        /// <summary>
        /// 通过
        /// </summary>
        [Description("通过")]
        AuditOn = 2,
        /// <summary>
        /// 拒绝
        /// </summary>
        [Description("拒绝")]
        AuditOff = 3
    }

}
