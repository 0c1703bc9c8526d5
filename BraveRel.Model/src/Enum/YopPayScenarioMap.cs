/*
 * Payment access scenarios, numbered 1 to 6, each labelled by its Description text.
 */
using System;
using System.Web;

namespace BraveRel.Model.Enum
{
    public enum YopPayScenarioMap {
        [System.ComponentModel.Description("WEB 网站接入")]
        WEB_ACCESS = 1,

        [System.ComponentModel.Description("H5 网页接入")]
        H5_ACCESS = 2,

        [System.ComponentModel.Description("APP 接入")]
        APP_ACCESS = 3,

        [System.ComponentModel.Description("公众号接入")]
        OFFICIAL_ACCOUNT_ACCESS = 4,

        [System.ComponentModel.Description("面对面接入")]
        FACE_TO_FACE_ACCESS = 5,

        /// <summary>
        /// The same label is ZFB_SHH with value 15 in YopDsPayBankMap and 9 in YopPayProductMap, so
        /// values don't carry across.
        /// </summary>
        [System.ComponentModel.Description("支付宝生活号")]
        ZF_SHH_ZFB = 6
    }
}
