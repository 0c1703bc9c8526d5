using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 直播方式
    /// </summary>
    public enum LiveBroadcastLivingStyleEnum
    {
        /// <summary>
        /// 自定义直播
        /// </summary>
        [Description("自定义直播")]
        Default = 0,
        /// <summary>
        /// 微信小程序直播
        /// </summary>
        [Description("微信小程序直播")]
        WXLive =1
    }
}
