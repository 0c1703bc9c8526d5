/*
 * Extra fields a payment scenario may need, numbered 1 to 4: site URL, ICP filing number, app name
 * and app download URL.
 */
using System;
using System.Web;

namespace BraveRel.Model.Enum
{
    public enum YopPayScenarioSpecialMap
    {
        [System.ComponentModel.Description("网址")]
        webUrl = 1,

        [System.ComponentModel.Description("ICP 备案号")]
        icp = 2,

        [System.ComponentModel.Description("app 名称")]
        appName = 3,

        [System.ComponentModel.Description("app 下载地址")]
        appDownloadUrl = 4
    }
}
