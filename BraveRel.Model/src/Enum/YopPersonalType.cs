using System;
using System.Web;

namespace BraveRel.Model.Enum {
    /// <summary>
    /// This has no business license. Here SETTLE_BANKCARD is 3, not 4 as in YopPersonalQuaType, so
    /// do not cast values between the two enums.
    /// </summary>
    public enum YopPersonalType {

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
        /// 结算银行卡
        /// </summary>
        [System.ComponentModel.Description("结算银行卡")]
        SETTLE_BANKCARD = 3,

        /// <summary>
        /// 手持身份证
        /// </summary>
        [System.ComponentModel.Description("手持身份证")]
        HAND_IDCARD = 4,

        /// <summary>
        /// 手持银行卡
        /// </summary>
        [System.ComponentModel.Description("手持银行卡")]
        HAND_BANKCARD = 5
    }
}
