using System.Collections.Generic;
using BraveRel.Model.WebSocket;

namespace BraveRel.Model
{
    #region 微信基础返回

    /// <summary>
    /// 微信 基础返回参数
    /// </summary>
    public class WeChatBaseResult
    {
        /// <summary>
        /// errcode and errmsg are shared by every WeChat result class below. Each derived result
        /// carries its own payload fields next to them.
        /// </summary>
        public int errcode { get; set; }
        public string errmsg { get; set; }
    }
    #endregion

    #region 获取手机号
    /// <summary>
    /// 识别手机号--返回
    /// </summary>
    public class WeChatPhoneResult : WeChatBaseResult
    {
        /// <summary>
        /// Phone details. They are absent when the call returns an error code.
        /// </summary>
        public WeChatPhone phone_info { get; set; }
    }

    /// <summary>
    /// 识别手机号--参数
    /// </summary>
    public class WeChatPhone
    {
        /// <summary>
        /// 用户绑定的手机号（国外手机号会有区号）
        /// </summary>
        public string phoneNumber { get; set; }
        /// <summary>
        /// 没有区号的手机号
        /// </summary>
        public string purePhoneNumber { get; set; }
        /// <summary>
        /// 区号
        /// </summary>
        public string countryCode { get; set; }

        /// <summary>
        /// 微信内相关添加参数
        /// </summary>
        public bool IsRetry { get; set; }
    }

    #endregion

    #region 直播 -- 上传图片获取MediaId

    /// <summary>
    /// Result of uploading an image for live streaming. media_id is the handle later requests refer
    /// to. created_at is an int timestamp as returned.
    /// </summary>
    public class WeChatUploadImgResult : WeChatBaseResult
    {
        public string type { get; set; }
        public string media_id { get; set; }
        public int created_at { get; set; }
    }

    #endregion

    #region 直播 -- 上架商品
    /// <summary>
    /// 添加商品返回结果
    /// </summary>
    public class WeChatLiveGoodAuditResult : WeChatBaseResult
    {
        /// <summary>
        /// 小程序商品ID
        /// </summary>
        public int goodsId { get; set; }

        /// <summary>
        /// 商品审核ID
        /// </summary>
        public int auditId { get; set; }
    }

    /// <summary>
    /// 添加商品 --  更新商品参数
    /// </summary>
    public class WeChatLiveGoodParamUpdate
    {
        /// <summary>
        /// 商品对象
        /// </summary>
        public WeChatLiveGoodParam goodsInfo { get; set; }
    }
    #endregion

    #region 直播 -- 获取商品状态
    /// <summary>
    /// 获取商品状态返回结果
    /// </summary>
    public class WeChatLiveGoodStateResult : WeChatBaseResult
    {
        /// <summary>
        /// 小程序商品信息
        /// </summary>
        public List<WeChatLiveGoodState> goods { get; set; }

        /// <summary>
        /// 商品总量
        /// </summary>
        public int total { get; set; }
    }

    /// <summary>
    /// 获取商品状态返回结果 小程序商品信息
    /// </summary>
    public class WeChatLiveGoodState
    {
        /// <summary>
        /// 小程序商品Id
        /// </summary>
        public int goods_id { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 商品图片链接
        /// </summary>
        public string cover_img_url { get; set; }
        /// <summary>
        /// Page path of the goods.
        /// </summary>
        public string url { get; set; }

        /// <summary>
        /// 价格左边字段
        /// </summary>
        public int price_type { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public int price { get; set; }

        /// <summary>
        /// 价格右边字段
        /// </summary>
        public int price2 { get; set; }

        /// <summary>
        /// Audit status code as returned. Its values are not mapped here.
        /// </summary>
        public int audit_status { get; set; }
        /// <summary>
        /// 第三方标记，0-普通（小程序可以推广） 1-第三方，第三方无法直接推广出去
        /// </summary>
        public int third_party_tag { get; set; }

        /// <summary>
        /// 第三方AppId
        /// </summary>
        public string thirdPartyAppid { get; set; }
    }
    #endregion

    #region 直播 -- 获取商品列表
    /// <summary>
    /// 获取商品列表返回结果
    /// </summary>
    public class WeChatLiveGoodListResult : WeChatBaseResult
    {
        /// <summary>
        /// 商品列表
        /// </summary>
        public List<WeChatLiveGoodList> goods { get; set; }

        /// <summary>
        /// 商品总量
        /// </summary>
        public int total { get; set; }
    }


    /// <summary>
    /// 获取商品列表返回结果 小程序商品信息
    /// </summary>
    public class WeChatLiveGoodList
    {
        /// <summary>
        /// Same goods data as WeChatLiveGoodState, but in camelCase names. Each class must keep the
        /// casing of the response it is bound to.
        /// </summary>
        public int goodsId { get; set; }
        public string name { get; set; }
        public string coverImgUrl { get; set; }
        public string url { get; set; }
        public int priceType { get; set; }
        public int price { get; set; }
        public int price2 { get; set; }
        public int thirdPartyTag { get; set; }
        public string thirdPartyAppid { get; set; }


    }
    #endregion

    #region 直播 -- 获取直播房间信息

    /// <summary>
    /// 获取直播房间信息返回
    /// </summary>
    public class WeChatLiveResult : WeChatBaseResult
    {
        /// <summary>
        /// 微信直播 - 房间信息总量
        /// </summary>
        public int total { get; set; }

        /// <summary>
        /// 微信直播 - 房间信息
        /// </summary>
        public List<WeChatLiveRoom> room_info { get; set; }
    }
    #endregion

    #region 直播 -- 获取直播回放
    /// <summary>
    /// 获取直播回放信息返回
    /// </summary>
    public class WeChatLiveReplayResult : WeChatBaseResult
    {
        /// <summary>
        /// 微信直播 - 回放资源总量
        /// </summary>
        public int total { get; set; }

        /// <summary>
        /// 微信直播 - 回放资源数据
        /// </summary>
        public List<WeChatLiveReplay> live_replay { get; set; }
    }


    /// <summary>
    /// 微信直播 - 回放资源数据
    /// </summary>
    public class WeChatLiveReplay
    {
        /// <summary>
        /// 有效期
        /// </summary>
        public string expire_time { get; set; }
        /// <summary>
        /// 开播时间，例如：2020/4/7 17:26:26
        /// </summary>
        public string create_time { get; set; }
        /// <summary>
        /// 回放视频链接
        /// </summary>
        public string media_url { get; set; }
    }
    #endregion

    #region 直播 -- 获取推流地址

    /// <summary>
    /// 获取推流地址返回结果
    /// </summary>
    public class WeChatLivePushResult : WeChatBaseResult
    {
        /// <summary>
        /// 微信直播 - 房间的最近一次推流地址
        /// </summary>
        public string pushAddr { get; set; }
    }
    #endregion

    #region 直播 -- 获取直播间分享二维码
    /// <summary>
    /// Share result for a live room. posterUrl holds a Base64 image, not a link.
    /// </summary>
    public class WeChatLiveShareResult : WeChatBaseResult
    {
        /// <summary>
        /// 微信直播 - 分享二维码CDN地址
        /// </summary>
        public string cdnUrl { get; set; }
        /// <summary>
        /// 微信直播 - 页面路径
        /// </summary>
        public string pagePath { get; set; }
        /// <summary>
        /// 微信直播 -  Base64生成的二维码文件对象
        /// </summary>
        public string posterUrl { get; set; }
    }
    #endregion

    #region 直播 -- 共用 微信直播 - 商品信息

    /// <summary>
    /// 商品信息
    /// </summary>
    public class WeChatLiveGood
    {
        /// <summary>
        /// 微信直播 - 小程序商品Id
        /// </summary>
        public int goods_id { get; set; }
        /// <summary>
        /// 微信直播 - 商品名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 微信直播 - 商品图片链接
        /// </summary>
        public string cover_img { get; set; }
        /// <summary>
        /// 微信直播 - 商品页面
        /// </summary>
        public string url { get; set; }
        /// <summary>
        /// 微信直播 - 价格
        /// </summary>
        public int price { get; set; }

        /// <summary>
        /// 微信直播 - 价格2  价格为左右价格
        /// </summary>
        public int price2 { get; set; }
        /// <summary>
        /// //微信直播 - 价格类型： 1为一口价，2展示价格，3售卖价格
        /// </summary>
        public int price_type { get; set; }
        /// <summary>
        /// 微信直播 - 第三方AppId
        /// </summary>
        public string third_party_appid { get; set; }
    }
    #endregion

    #region 直播 -- 创建直播间返回结果
    /// <summary>
    /// Result of creating a live room. roomId identifies the room in later calls.
    /// </summary>
    public class WeChatLiveRoomAddResult : WeChatBaseResult
    {
        /// <summary>
        /// 微信直播 -  直播间Id
        /// </summary>
        public int roomId { get; set; }

        /// <summary>
        /// 微信直播 -  直播小程序链接
        /// </summary>
        public string qrcode_url { get; set; }
    }

    /// <summary>
    /// 创建/编辑直播间的请求体（JsonConvert 序列化，属性名即字段名）；时间为 Unix 秒，type 为直播方式（LiveBroadcast.LivingType）。
    /// User: BLL WXLiveBll
    /// </summary>
    public class WeChatLiveRoomAddParam
    {
        public int id { get; set; }
        public string name { get; set; }
        public int type { get; set; }
        public int startTime { get; set; }
        public int endTime { get; set; }
        public string anchorName { get; set; }
        public string anchorWechat { get; set; }
        public string createrWechat { get; set; }
        public int isFeedsPublic { get; set; }
        public int closeLike { get; set; }
        public int closeGoods { get; set; }
        public int closeComment { get; set; }
        public int closeReplay { get; set; }
        public int closeShare { get; set; }
        public int closeKf { get; set; }
        public string coverImg { get; set; }
        public string shareImg { get; set; }
        public string feedsImg { get; set; }
    }
    #endregion
}
