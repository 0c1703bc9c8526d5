/*
 * Holds a manufacturer's mini-program settings: the app id and secret, the page to open, the
 * original id and a live-broadcast flag, tied to the manufacturer and the creating staff member by
 * Guid. Each property wraps one private field without checks.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// 小微商户小程序参数设置配置实体类。
    /// </summary>
    [Serializable]
    public class WXSmallShopInfoConfig
    {
        public WXSmallShopInfoConfig()
        { }

        #region Model

        private Guid _manufacturersid;
        private Guid _affidataid;

        /// <summary>
        /// The four strings start as string.Empty rather than null, so a new instance can be read
        /// or concatenated without null checks, though a setter given null still stores null.
        /// </summary>
        private string _appid = string.Empty;
        private string _appsecret = string.Empty;
        private string _page = string.Empty;
        private string _originalId = string.Empty;
        /// <summary>
        /// Unlike the strings above, this flag has no initializer and defaults to false.
        /// </summary>
        private bool _islivebroadcastweixin;

        /// <summary>
        /// 厂商ID。
        /// </summary>
        public Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }

        /// <summary>
        /// 员工ID(创建者)。
        /// </summary>
        public Guid QuarazoDataId
        {
            set { _affidataid = value; }
            get { return _affidataid; }
        }

        /// <summary>
        /// AppID(小程序ID)。
        /// </summary>
        public string AppId
        {
            set { _appid = value; }
            get { return _appid; }
        }

        /// <summary>
        /// AppSecret(小程序密钥)。
        /// </summary>
        public string AppSecret
        {
            set { _appsecret = value; }
            get { return _appsecret; }
        }

        /// <summary>
        /// 页面(商品列表)。
        /// </summary>
        public string Page
        {
            set { _page = value; }
            get { return _page; }
        }

        /// <summary>
        /// 原始ID。
        /// </summary>
        public string OriginalId
        {
            set { _originalId = value; }
            get { return _originalId; }
        }

        /// <summary>
        /// 是否微信小程序直播（0:非小程序直播，1:直播）。
        /// </summary>
        public bool IsLiveBroadcastWeixin
        {
            set { _islivebroadcastweixin = value; }
            get { return _islivebroadcastweixin; }
        }

        #endregion Model
    }
}
