using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 直播方式
    /// </summary>
    public enum LiveBroadcastLivingTypeEnum
    {
        /// <summary>
        /// 微信小程序直播
        /// </summary>
        [Description("微信小程序直播")]
        WXAPPLive =0,
        /// <summary>
        /// OBS直播
        /// </summary>
        [Description("OBS直播")]
        OBSLive =1
    }
}
