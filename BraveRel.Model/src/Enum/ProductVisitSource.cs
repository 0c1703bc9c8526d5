/*
 * The client a product visit came from: PC ordering, app ordering, the mobile member shop, the
 * mobile open shop or a mini program.
 */
using System;
using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    public enum ProductVisitSource
    {
        [Description("PC订货端")]
        PCSide = 1,

        [Description("App订货端")]
        APPSide = 2,

        [Description("移动会员商城")]
        APPMemberShop = 3,

        [Description("移动开放商城")]
        APPShop = 4,

        [Description("小程序")]
        WxSmallSide = 5,

        /// <summary>
        /// MobileSide is set at 99, apart from codes 1 to 5, and is labelled simply as mobile.
        /// </summary>
        [Description("移动端")]
        MobileSide = 99
    }
}
