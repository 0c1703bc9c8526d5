using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 数据状态
    /// </summary>
    public enum EnumReturnBillDataState
    {
        /// <summary>
        /// 已删除
        /// </summary>
        [Description("删除")]
        Deleted = 0,
        /// <summary>
        /// 普通
        /// </summary>
        [Description("正常")]
        Normal = 1,
        /// <summary>
        /// 挂起
        /// </summary>
        [Description("挂起")]
        Suspend = 2
    }
}
