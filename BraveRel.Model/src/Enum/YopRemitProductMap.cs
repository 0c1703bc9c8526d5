using System;
using System.Web;

namespace BraveRel.Model.Enum {
    /// <summary>
    /// These numbers are separate from YopRemitProductRateMap, where RECHARGE is 5.
    /// </summary>
    public enum YopRemitProductMap
    {
        /// <summary>
        /// 付款到银行
        /// </summary>
        [System.ComponentModel.Description("付款到银行")]
        REMIT_BANK = 1,

        /// <summary>
        /// 付款到账户
        /// </summary>
        [System.ComponentModel.Description("付款到账户")]
        REMIT_ACCOUNT = 2,

        /// <summary>
        /// 充值
        /// </summary>
        [System.ComponentModel.Description("充值")]
        RECHARGE = 3,
        /// <summary>
        /// 日结通
        /// </summary>
        [System.ComponentModel.Description("日结通")]
        REMIT_RJT = 4
    }
}
