/*
 * Carries the same settings as WXSmallShopInfoConfig minus AppSecret and IsLiveBroadcastWeixin, so
 * an instance holds no secret; each property wraps one private field.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// 小微商户小程序参数设置配置实体类。
    /// </summary>
    [Serializable]
    public class WXSmallShopInfoConfigDto
    {
        /// <summary>
        /// Nothing here copies values from a config object, so any mapping from
        /// WXSmallShopInfoConfig has to set each property.
        /// </summary>
        public WXSmallShopInfoConfigDto()
        { }

        #region Model

        private Guid _manufacturersid;
        private Guid _affidataid;

        /// <summary>
        /// As in WXSmallShopInfoConfig, these strings start as string.Empty, so an unset AppId,
        /// Page or OriginalId reads as empty text, not null.
        /// </summary>
        private string _appid = string.Empty;
        private string _page = string.Empty;
        private string _originalId = string.Empty;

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

        #endregion Model
    }
}
