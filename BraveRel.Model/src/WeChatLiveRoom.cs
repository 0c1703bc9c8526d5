using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// 微信直播 - 房间信息（获取直播房间信息返回的 room_info 项）
    /// </summary>
    public class WeChatLiveRoom
    {
        /// <summary>
        /// 微信直播 - 直播间名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 微信直播 - 直播间Id
        /// </summary>
        public int roomid { get; set; }
        /// <summary>
        /// 微信直播 - 背景图
        /// </summary>
        public string cover_img { get; set; }
        /// <summary>
        /// 微信直播 - 分享图
        /// </summary>
        public string share_img { get; set; }
        /// <summary>
        /// 微信直播 - 直播状态（101直播中 102未开始 105暂停 等）
        /// </summary>
        public int live_status { get; set; }
        /// <summary>
        /// 微信直播 - 开始时间（时间戳）
        /// </summary>
        public long start_time { get; set; }
        /// <summary>
        /// 微信直播 - 结束时间（时间戳）
        /// </summary>
        public long end_time { get; set; }
        /// <summary>
        /// 微信直播 - 主播名
        /// </summary>
        public string anchor_name { get; set; }
        /// <summary>
        /// 微信直播 - 商品信息
        /// </summary>
        public List<WeChatLiveGood> goods { get; set; }
    }

    /// <summary>
    /// 添加商品 -- 商品参数（为空的价格不序列化）
    /// </summary>
    public class WeChatLiveGoodParam
    {
        /// <summary>
        /// 商品图片 MediaId
        /// </summary>
        public string coverImgUrl { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 价格类型： 1为一口价，2价格区间，3显示折扣价
        /// </summary>
        public int priceType { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        public decimal? price { get; set; }
        /// <summary>
        /// 价格2（priceType为2、3时使用）
        /// </summary>
        public decimal? price2 { get; set; }
        /// <summary>
        /// 商品页面路径
        /// </summary>
        public string url { get; set; }
    }
}
