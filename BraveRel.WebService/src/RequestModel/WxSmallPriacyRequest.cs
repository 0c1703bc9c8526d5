using System.Collections.Generic;

namespace BraveRel.WebService.RequestModel
{
    /// <summary>
    /// Request body for saving mini-program privacy settings. The ownerSetting field is typed as
    /// object, so its contents are not checked by this class.
    /// </summary>
    public class WxSmllPrivacyParameter
    {
        /// <summary>
        /// 小程序Id
        /// </summary>
        public string appId { get; set; }

        /// <summary>
        /// 小程序版本
        /// </summary>
        public int version { get; set; }

        /// <summary>
        /// 所有者隐私设置
        /// </summary>
        public object ownerSetting { get; set; }

        /// <summary>
        /// 隐私设置集合
        /// </summary>
        public List<WxSmllPrivacySetting> settingList { get; set; }
    }

    /// <summary>
    /// 小程序隐私设置基类
    /// </summary>
    public class WxSmllPrivacySetting
    {
        /// <summary>
        /// 隐私类型
        /// </summary>
        public string privacy_key { get; set; }
        /// <summary>
        /// 说明文字
        /// </summary>
        public string privacy_text { get; set; }
        /// <summary>
        /// 说明文字标签
        /// </summary>
        public string privacy_label { get; set; }
    }

    /// <summary>
    /// Request body for a privacy API application. The url, picture and video lists hold plain
    /// strings. Any of these lists can be null if the caller leaves it out.
    /// </summary>
    public class WxSmallPrivacyApplyParameter
    {
        /// <summary>
        /// 小程序Id
        /// </summary>
        public string appId { get; set; }

        /// <summary>
        /// 组件api名称
        /// </summary>
        public string apiName { get; set; }

        /// <summary>
        /// 申请内容
        /// </summary>
        public string content { get; set; }

        /// <summary>
        /// url地址列表
        /// </summary>
        public List<string> urlList { get; set; }

        /// <summary>
        /// 图片列表
        /// </summary>
        public List<string> picList { get; set; }

        /// <summary>
        /// 视频列表
        /// </summary>
        public List<string> videoList { get; set; }
    }
}
