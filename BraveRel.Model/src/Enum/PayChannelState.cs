using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// A default value of 0 reads as NotConfigured, not Closed. Both Configured and Closed imply
    /// the channel has been set up.
    /// </summary>
    public enum PayChannelState
    {
        /// <summary>
        /// 未配置
        /// </summary>
        [Description("未配置")]
        NotConfigured = 0,

        /// <summary>
        /// 已开启
        /// </summary>
        [Description("已开启")]
        Configured = 1,

        /// <summary>
        /// 已关闭
        /// </summary>
        [Description("已关闭")]
        Closed = 2,
        // DAL WxSmallPayAuthDal
        Authenticated = 3
    }
}
