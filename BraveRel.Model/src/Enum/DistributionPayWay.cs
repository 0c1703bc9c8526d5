using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// How a distribution payout is issued; None (0) is the default and shows as "-".
    /// </summary>
    public enum DistributionPayWay
    {
        /// <summary>
        /// 无
        /// </summary>
        [Description("-")]
        None = 0,
        /// <summary>
        /// 线上合并
        /// </summary>
        [Description("线上合并")]
        Merge = 1,

        /// <summary>
        /// 部分线下发放
        /// </summary>
        [Description("部分")]
        Part = 2,

        /// <summary>
        /// 部分线上转入
        /// </summary>
        [Description("部分线上转入")]
        Transfer =3,
    }
}
