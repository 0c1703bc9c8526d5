using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 时间间隔
    /// </summary>
    public enum IntervalTimeEnum
    {
        /// <summary>
        /// 五分钟
        /// </summary>
        [Description("5分钟")]
        五分钟 = 5,

        /// <summary>
        /// 十五分钟
        /// </summary>
        [Description("15分钟")]
        十五分钟 = 15,

        /// <summary>
        /// 三十分钟
        /// </summary>
        [Description("30分钟")]
        三十分钟 = 30,

        /// <summary>
        /// 一小时
        /// </summary>
        [Description("1小时")]
        一小时 = 1,
        /// <summary>
        /// 二小时
        /// </summary>
        [Description("2小时")]
        二小时 = 2
    }
}
