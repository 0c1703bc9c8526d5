/*
 * Fee charge kinds with the same names and values as YopDsRemitBankMap, so 1 or 2 reads alike in
 * both.
 */
using System;
using System.Web;

namespace BraveRel.Model.Enum {
    public enum YopRateType {

        /// <summary>
        /// 单笔（单位-元）
        /// </summary>
        [System.ComponentModel.Description("单笔（单位-元）")]
        ONEPAY = 1,

        /// <summary>
        /// 百分比（单位-百分比）
        /// </summary>
        [System.ComponentModel.Description("百分比（单位-百分比）")]
        PERCENTAGE = 2
    }
}
