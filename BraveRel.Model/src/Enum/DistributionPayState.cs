using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 分销付款状态
    /// </summary>
    public enum DistributionPayState
    {
        /// <summary>
        /// 待结算
        /// </summary>
        [Description("待结算")]
        WaitSettle = 0,//待结算
        /// <summary>
        /// 发放中
        /// </summary>
        [Description("发放中")]
        Paying = 1,//发放中
        /// <summary>
        /// 已发放
        /// </summary>
        [Description("发放成功")]
        Success = 2,//发放成功
        /// <summary>
        /// 发放失败
        /// </summary>
        [Description("发放失败")]
        Fail = 3,//发放失败
        /// <summary>
        /// 排队中（已审核，等待定时程序发放）
        /// </summary>
        [Description("排队中")]
        Queue = 4,//排队中
        // BLL DistributionCommissionGrantLogBll/QueueBll names: 发放中/发放成功/发放失败
        [Description("发放中")]
        预支付 = 1,
        [Description("发放成功")]
        已发放 = 2,
        [Description("发放失败")]
        不允许发放 = 3,
        // DAL DistributionCommissionGrantDal: = Fail
        [Description("发放失败")]
        PayFail = 3
    }
}
