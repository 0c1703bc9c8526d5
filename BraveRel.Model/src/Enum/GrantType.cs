using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 发放类型
    /// </summary>
    public enum GrantType
    {
        /// <summary>
        /// 无
        /// </summary>
        [Description("-")]
        None = 0,

        /// <summary>
        /// 微信零钱
        /// </summary>
        [Description("微信零钱")]
        WXin = 2,

        /// <summary>
        /// 线下发放
        /// </summary>
        [Description("线下发放")]
        OffLine = 1,

        /// <summary>
        /// 订单抵扣
        /// </summary>
        [Description("订单抵扣")]
        OrderReduce = 3,
        // DAL DistributionCommissionGrantDal
        WaitCheck = 4
    }
}
