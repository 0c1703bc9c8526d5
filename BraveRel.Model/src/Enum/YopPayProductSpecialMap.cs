using System;
using System.Web;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// These names are the field keys for extra pay product settings. Value 3 is also used by
    /// YopPayProductRateSpecial.
    /// </summary>
    public enum YopPayProductSpecialMap
    {
        /// <summary>
        /// 支付号 PID
        /// </summary>
        [System.ComponentModel.Description("支付号 PID")]
        aliPayPID = 1,

        /// <summary>
        /// 商户微信号
        /// </summary>
        [System.ComponentModel.Description("商户微信号")]
        weChatId = 2,

        /// <summary>
        /// 公众号服务号 APPID
        /// </summary>
        [System.ComponentModel.Description("公众号服务号 APPID")]
        officialAccAppId = 3,

        /// <summary>
        ///  推荐关注公众号服务号APPID
        /// </summary>
        [System.ComponentModel.Description("推荐关注公众号服务号APPID")]
        recommendOfficialAccAppId = 4,

        /// <summary>
        /// 公众号支付授权目录
        /// </summary>
        [System.ComponentModel.Description("公众号支付授权目录")]
        officialAccAuthorizeDirectory = 5,

    }
}
