using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 通知状态
    /// </summary>
    public enum SupplierNotifyState
    {
        /// <summary>
        /// 待通知
        /// </summary>
        [Description("待通知")]
        WaitNotify = 1,
        /// <summary>
        /// 已通知
        /// </summary>
        [Description("已通知")]
        Notified = 2
    }
}
