using System;
using System.Web;

namespace BraveRel.Model.Enum {
    /// <summary>
    /// The numbers are not shared with YopPayScenarioMap or YopDsPayBankMap, so convert between
    /// them by member, not by value.
    /// </summary>
    public enum YopPayProductMap {
        /// <summary>
        /// 一键支付借
        /// </summary>
        [System.ComponentModel.Description("一键支付借")]
        ONE_KEY_PAY_DEBIT = 1,

        /// <summary>
        /// 一键支付贷
        /// </summary>
        [System.ComponentModel.Description("一键支付贷")]
        ONE_KEY_PAY_CREDIT = 2,

        /// <summary>
        /// 网银B2C支付
        /// </summary>
        [System.ComponentModel.Description("网银B2C支付")]
        B2C_PAY = 3,

        /// <summary>
        /// 网银B2B支付
        /// </summary>
        [System.ComponentModel.Description("网银B2B支付")]
        B2B_PAY = 4,
        /// <summary>
        /// 用户扫码支付
        /// </summary>
        [System.ComponentModel.Description("用户扫码支付")]
        USER_SCAN_PAY = 5,
        /// <summary>
        /// 公众号支付
        /// </summary>
        [System.ComponentModel.Description("公众号支付")]
        OFFICIAL_ACCOUNT_PAY = 6,
        /// <summary>
        /// 商家扫码支付
        /// </summary>
        [System.ComponentModel.Description("商家扫码支付")]
        MERCHANT_SCAN_PAY = 7,
        /// <summary>
        /// 钱包支付H5
        /// </summary>
        [System.ComponentModel.Description("钱包支付H5")]
        EWALLETH5 = 8,
        /// <summary>
        /// 支付宝生活号
        /// </summary>
        [System.ComponentModel.Description("支付宝生活号")]
        ZFB_SHH = 9,
        /// <summary>
        /// 绑卡鉴权
        /// </summary>
        [System.ComponentModel.Description("绑卡鉴权")]
        JQ_BK = 10,
        /// <summary>
        /// 绑卡支付借
        /// </summary>
        [System.ComponentModel.Description("绑卡支付借")]
        ZF_BK_JJK = 11,
        /// <summary>
        /// 绑卡支付贷
        /// </summary>
        [System.ComponentModel.Description("绑卡支付贷")]
        ZF_BK_DJK = 12,
        /// <summary>
        /// 钱包支付
        /// </summary>
        [System.ComponentModel.Description("钱包支付")]
        EWALLET = 13,
        /// <summary>
        /// This value has no summary. Its description reads as enterprise account payment.
        /// </summary>
        [System.ComponentModel.Description("企业账户支付")]
        ACCOUNT_PAY =14
    }
}
