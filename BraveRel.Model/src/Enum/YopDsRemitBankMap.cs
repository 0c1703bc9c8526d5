/*
 * Fee charge kinds: 1 is a fixed amount per transaction in yuan and 2 is a percentage, numbered as
 * in YopRateType.
 */
using System;
using System.Web;

namespace BraveRel.Model.Enum {
    public enum YopDsRemitBankMap {

        /// <summary>
        /// 单笔接口（单位-元）
        /// </summary>
        [System.ComponentModel.Description("单笔（单位-元）")]
        ONEPAY = 1,

        /// <summary>
        /// 百分比接口（单位-百分比）
        /// </summary>
        [System.ComponentModel.Description("百分比（单位-百分比）")]
        PERCENTAGE = 2
    }
}
