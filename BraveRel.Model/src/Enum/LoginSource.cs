using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 登录来源
    /// 注意：再枚举中命名时，需要注意，最开始的名字（PC，APP）会被机器自动识别。
    /// </summary>
    public enum LoginSource
    {
        /// <summary>
        /// 无
        /// </summary>
        [Description("无")]
        None = 0,

        /// <summary>
        /// 电脑订货系统
        /// </summary>
        [Description("电脑端登录")]
        PCLogin = 1,

        /// <summary>
        /// APP订货系统
        /// </summary>
        [Description("APP端登录")]
        APPLogin = 2,

        /// <summary>
        /// 开放商城
        /// </summary>
        [Description("开放商城端登录")]
        APPShopLogin = 3,

        /// <summary>
        /// 会员商城
        /// </summary>
        [Description("会员商城端登录")]
        MemberShopLogin = 4,

        /// <summary>
        /// 微信小程序
        /// </summary>
        [Description("微信小程序端登录")]
        WxSmallSide = 5,
        // WebService Account.asmx/SmallService: App/APP/Mobile_App = APPLogin; DistributionShop has no counterpart above
        [Description("APP端登录")]
        App = 2,
        [Description("APP端登录")]
        APP = 2,
        [Description("APP端登录")]
        Mobile_App = 2,
        DistributionShop = 6
    }
}
