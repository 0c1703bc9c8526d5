/*
 * Numbers each remit product rate and gives it a Chinese display label in its Description
 * attribute, which code reading that attribute can show in place of the member name.
 */
using System;
using System.Web;

namespace BraveRel.Model.Enum {
    /// <summary>
    /// Values 1 to 7 are each used once; the workday express entry is 7 and the non-workday one is
    /// 6, despite their declared order. No member is 0, so a default value has no name.
    /// </summary>
    public enum YopRemitProductRateMap {

        /// <summary>
        /// 付款到银行（普通）
        /// </summary>
        [System.ComponentModel.Description("付款到银行（普通）")]
        REMIT_BANK_NORMAL = 1,

        /// <summary>
        /// 付款到银行（实时）
        /// </summary>
        [System.ComponentModel.Description("付款到银行（实时）")]
        REMIT_BANK_REALTIME = 2,

        /// <summary>
        /// 7*24小时
        /// </summary>
        [System.ComponentModel.Description("7*24 小时")]
        REMIT_ALL_DAY = 3,

        /// <summary>
        /// 付款到账户
        /// </summary>
        [System.ComponentModel.Description("付款到账户")]
        REMIT_ACCOUNT = 4,

        /// <summary>
        /// 充值
        /// </summary>
        [System.ComponentModel.Description("充值")]
        RECHARGE = 5,
        /// <summary>
        /// 日结通-加急服务（工作日）
        /// </summary>
        [System.ComponentModel.Description("日结通加急服务（工作日）")]
        REMIT_RJT_EXPRESS_WORKDAY = 7,
        /// <summary>
        /// 日结通-加急服务（非工作日）
        /// </summary>
        [System.ComponentModel.Description("日结通加急服务（非工作日）")]
        REMIT_RJT_EXPRESS_WEEKDAY = 6
    }
}
