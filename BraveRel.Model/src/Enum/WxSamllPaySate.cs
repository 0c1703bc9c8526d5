using System;
using System.Web;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 状态
    /// </summary>
    public enum WxSamllPaySate
    {
        /// <summary>
        /// 待支付
        /// </summary>
        [System.ComponentModel.Description("待付款")]
        WaitPayment = -1,
        /// <summary>
        /// 待审核
        /// </summary>
        [System.ComponentModel.Description("待审核")]
        WaitAudit = 0,
        /// <summary>
        /// 待开通
        /// </summary>
        [System.ComponentModel.Description("待开通")]
        PassAudit = 1,
        /// <summary>
        /// 审核不通过
        /// </summary>
        [System.ComponentModel.Description("审核不通过")]
        NoPassAudit = 2,
        /// <summary>
        /// 已开通
        /// </summary>
        [System.ComponentModel.Description("已开通")]
        Opened = 3,
        /// <summary>
        /// 已过期
        /// </summary>
        [System.ComponentModel.Description("已过期")]
        Expired = 4,
        // WebService Wxpay notify: = WaitPayment, Opened, Expired
        未开通 = -1,
        开通成功 = 3,
        到期 = 4
    }
}
