using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 直播状态
    /// </summary>
    public enum LiveBroadcastStateEnum
    {
        /// <summary>
        /// 未开始
        /// </summary>
        [Description("待开播")]
        NoStart = 0,
        /// <summary>
        /// 开始
        /// </summary>
        [Description("直播中")]
        Start =1,
        /// <summary>
        /// 暂停
        /// </summary>
        [Description("暂停")]
        Stop = 3,
        /// <summary>
        /// 往期直播
        /// </summary>
        [Description("已结束")]
        End=2,
        /// <summary>
        /// 报名过期
        /// </summary>
        [Description("已过期")]
        Expired = 4,
        // WebService: = Start
        [Description("直播中")]
        BeenBegun = 1,
        [Description("直播中")]
        GoingOn = 1
    }
}
