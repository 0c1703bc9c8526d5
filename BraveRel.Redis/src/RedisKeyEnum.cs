using System.ComponentModel;
using BraveRel.Comm;

namespace BraveRel.Redis
{
    /// <summary>
    /// Each member carries a Description label as its readable name. Members take implicit values
    /// from 0 in declaration order, so inserting or reordering members shifts the number of every
    /// member after it; add new members at the end if these numbers are stored or compared
    /// anywhere.
    /// </summary>
    public enum RedisKeyEnum
    {
        /// <summary>
        /// 直播信息
        /// </summary>
        [Description("直播信息")]
        Live,
        /// <summary>
        /// 直播实时统计数
        /// </summary>
        [Description("直播实时统计数")]
        LiveNumber,
        /// <summary>
        /// 直播实时下单商品
        /// </summary>
        [Description("直播实时下单商品")]
        LiveOrderPro,
        /// <summary>
        /// 直播评论
        /// </summary>
        [Description("直播评论")]
        LiveComment,
        /// <summary>
        /// 直播评论帐号信息
        /// </summary>
        [Description("直播评论帐号信息")]
        LiveCommentAccountInfo,
        /// <summary>
        /// 直播上墙商品
        /// </summary>
        [Description("直播上墙商品")]
        LiveUpperWallProduct,
        /// <summary>
        /// 直播商品
        /// </summary>
        [Description("直播商品")]
        LiveProduct,
        /// <summary>
        /// 微信小程序凭据敏感字接口
        /// </summary>
        [Description("微信小程序凭据敏感字接口")]
        WXAccessTokenSecurity,
        /// <summary>
        /// 厂家或经销商流量不足的预警标识
        /// </summary>
        [Description("厂家或经销商流量不足的预警标识")]
        LiveSurplusFlowWarning,
        /// <summary>
        /// 商品搜索记录
        /// </summary>
        [Description("商品搜索记录")]
        SearchProduct,
        /// <summary>
        /// 表情包
        /// </summary>
        [Description("表情包")]
        Expression,
        /// <summary>
        /// 商品信息
        /// </summary>
        [Description("商品信息")]
        ProductInfo,
        /// <summary>
        /// 屏蔽商品
        /// </summary>
        [Description("屏蔽商品")]
        PerProduct,
        /// <summary>
        /// 屏蔽品牌
        /// </summary>
        [Description("屏蔽品牌")]
        PerBrand,
        /// <summary>
        /// 屏蔽标签
        /// </summary>
        [Description("屏蔽标签")]
        PerLabel,
        /// <summary>
        /// 屏蔽分类
        /// </summary>
        [Description("屏蔽分类")]
        PerCategory,
        /// <summary>
        /// 店铺名称
        /// </summary>
        [Description("店铺名称")]
        SupplyShop,
        /// <summary>
        /// 品类名称
        /// </summary>
        [Description("品类名称")]
        SupplyCategory,
        /// <summary>
        /// 商品名称
        /// </summary>
        [Description("商品名称")]
        SupplyProduct,
        /// <summary>
        /// 饰品名称
        /// </summary>
        [Description("饰品名称")]
        SupplyAccessory,
        /// <summary>
        /// 独立部署配置项
        /// </summary>
        [Description("独立部署配置")]
        CustomPublishSetting,
        /// <summary>
        /// 商品搜索提示
        /// </summary>
        [Description("商品搜索提示")]
        SearchProductTip,
        /// <summary>
        /// 开放商品原图
        /// </summary>
        [Description("开放商品原图")]
        ManuImgOriginal,
        /// <summary>
        /// 二维码链接内容Id
        /// </summary>
        [Description("二维码链接内容Id")]
        QRCodeParamId,
        /// <summary>
        /// 个推Cid
        /// </summary>
        [Description("个推Cid")]
        Cid
    }
}
