using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 订单来源
    /// </summary>
    public enum OrderSource
    {
        /// <summary>
        /// 无
        /// </summary>
        [Description("无")]
        None = 0,
        /// <summary>
        /// 电脑订货端订货，
        /// </summary>
        [Description("电脑订货端")]
        PCOrderSide =1,
        /// <summary>
        /// 电脑端供货端供货
        /// </summary>
        [Description("电脑供货端")]
        PCSupplySide =2,
        /// <summary>
        /// APP订货端订单
        /// </summary>
        [Description("App订货端")]
        APPOrderSide =3,
        /// <summary>
        /// APP供货端
        /// </summary>
        [Description("APP供货端")]
        APPSupplySide =4,
        /// <summary>
        /// 开放商城订单
        /// </summary>
        [Description("开放商城店铺")]
        APPShop =5,
        /// <summary>
        /// PC店铺订单
        /// </summary>
        [Description("电脑店铺")]
        PCShop = 6,
        /// <summary>
        /// 供货商自身生成订单
        /// </summary>
        [Description("下游生成订单")]
        PCSupplySideOwn = 7,
        /// <summary>
        /// 微信小程序
        /// </summary>
        [Description("微信小程序")]
        WxSmallSide = 8,
        /// <summary>
        /// 会员商城供货端
        /// </summary>
        [Description("会员商城供货端")]
        MemberShopSupplySide = 9,
        /// <summary>
        /// 会员商城订货端
        /// </summary>
        [Description("会员商城订货端")]
        MemberShopOrderSide = 10,
        /// <summary>
        /// 门店下单,现无数据
        /// </summary>
        [Description("门店下单")]
        PCPurchaseSide = 11,
        /// <summary>
        /// 经销商版采购单订单
        /// </summary>
        [Description("经销商版采购单")]
        AgencySupplySide = 12,
        /// <summary>
        /// 终端机下单
        /// </summary>
        [Description("终端机下单")]
        AIOOrderSide = 13,
        // BLL OrderDataBll.ValidationAndSplit, StockOutBll, BLL.StockIn: APP = APPOrderSide, MiniProgram = WxSmallSide
        [Description("App订货端")]
        APP = 3,
        [Description("微信小程序")]
        MiniProgram = 8,
        APP100 = 14,
        Weixin = 15,
        Seller = 16,
        FromSetmeal = 17,
        PCWarehousing = 18,
        // WebService: App = APPOrderSide; the others have no counterpart above
        [Description("App订货端")]
        App = 3,
        DayOrder = 19,
        上游创建预约订单 = 20,
        ErpApi = 21
    }
}
