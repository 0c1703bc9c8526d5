using System;
using System.Web;

namespace BraveRel.Model.Enum {
    /// <summary>
    /// These codes are matched by name against the gateway's pay method codes, and the numbers are
    /// for local storage.
    /// </summary>
    public enum YopDsPayBankMap {
        /// <summary>
        /// 银行卡WAP支付
        /// </summary>
        [System.ComponentModel.Description("银行卡WAP支付")]
        BANK_PAY_WAP = 1,
        /// <summary>
        /// 网银支付
        /// </summary>
        [System.ComponentModel.Description("网银支付")]
        NET_BANK = 2,
        /// <summary>
        /// WAP微信公众号支付
        /// </summary>
        [System.ComponentModel.Description("WAP微信公众号支付")]
        WECHAT_OPENID = 3,
        /// <summary>
        /// WAP微信主扫支付
        /// </summary>
        [System.ComponentModel.Description("WAP微信主扫支付")]
        WECHAT_ATIVE_SCAN = 4,


        /// <summary>
        /// 支付宝支付
        /// </summary>
        [System.ComponentModel.Description("支付宝支付")]
        ALIPAY = 5,
        /// <summary>
        /// 银联主扫
        /// </summary>
        [System.ComponentModel.Description("银联主扫")]
        UPOP_ATIVE_SCAN = 6,
        /// <summary>
        /// 京东主扫
        /// </summary>
        [System.ComponentModel.Description("京东主扫")]
        JD_ATIVE_SCAN = 7,

        /// <summary>
        /// 微信被扫
        /// </summary>
        [System.ComponentModel.Description("微信被扫")]
        WECHAT_SCAN = 8,
        /// <summary>
        /// 支付宝被扫
        /// </summary>
        [System.ComponentModel.Description("支付宝被扫")]
        ALIPAY_SCAN = 9,
        /// <summary>
        /// 银联被扫
        /// </summary>
        [System.ComponentModel.Description("银联被扫")]
        UPOP_PASSIVE_SCAN = 10,
        /// <summary>
        /// 京东被扫
        /// </summary>
        [System.ComponentModel.Description("京东被扫")]
        JD_PASSIVE_SCAN = 11,
        /// <summary>
        /// 支付宝H5
        /// </summary>
        [System.ComponentModel.Description("支付宝H5")]
        ALIPAY_H5 = 12,

        /// <summary>
        /// 微信H5专业版H5
        /// </summary>
        [System.ComponentModel.Description("微信H5专业版H5")]
        WECHAT_H5 = 13,

        /// <summary>
        /// 微信H5标准版
        /// </summary>
        [System.ComponentModel.Description("微信H5标准版")]
        WECHAT_H5_LOW = 14,
        /// <summary>
        /// 支付宝生活号
        /// </summary>
        [System.ComponentModel.Description("支付宝生活号")]
        ZFB_SHH = 15,

        /// <summary>
        /// 绑卡鉴权
        /// </summary>
        [System.ComponentModel.Description("绑卡鉴权")]
        JQ_BK = 16,

        /// <summary>
        /// 绑卡支付
        /// </summary>
        [System.ComponentModel.Description("绑卡支付")]
        ZF_BK = 17,

        /// <summary>
        /// 微信SDK
        /// </summary>
        [System.ComponentModel.Description("微信SDK")]
        WECHAT_SDK = 18,


        /// <summary>
        /// 支付宝SDK
        /// </summary>
        [System.ComponentModel.Description("支付宝SDK")]
        ALIPAY_SDK = 18,
    }
}
