using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 通知类型
    /// </summary>
    public enum SupplierNotifyType
    {
        /// <summary>
        /// 无
        /// </summary>
        [Description("无")]
        NONE = 0,
        /// <summary>
        /// 通知上架
        /// </summary>
        [Description("通知上架")]
        Putaway = 1,
        /// <summary>
        /// 通知下架
        /// </summary>
        [Description("通知下架")]
        Putawaydown = 2
    }
}
