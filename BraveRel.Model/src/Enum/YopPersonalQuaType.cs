/*
 * Document image kinds for an individual, numbered 1 to 4. SETTLE_BANKCARD is 4 here but 3 in
 * YopPersonalType, and CORP_CODE exists only here, so the two enums can't be cast into each other.
 */
using System;
using System.Web;

namespace BraveRel.Model.Enum {
    public enum YopPersonalQuaType {

        /// <summary>
        /// 法人身份证正面
        /// </summary>
        [System.ComponentModel.Description("法人身份证正面")]
        IDCARD_FRONT = 1,

        /// <summary>
        /// 法人身份证反面
        /// </summary>
        [System.ComponentModel.Description("法人身份证反面")]
        IDCARD_BACK = 2,

        /// <summary>
        /// 营业执照
        /// </summary>
        [System.ComponentModel.Description("营业执照")]
        CORP_CODE = 3,
        /// <summary>
        /// 结算银行卡
        /// </summary>
        [System.ComponentModel.Description("结算银行卡")]
        SETTLE_BANKCARD = 4,
    }
}
