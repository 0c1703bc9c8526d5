/*
 * Holds the settings of a WeChat third-party platform: its AppId, AppSecret, Token and
 * EncodingAesKey. It also keeps the component_verify_ticket pushed by the WeChat server and the
 * component_access_token with its expiry. All values are plain strings behind field-backed
 * accessors, with no parsing. Unlike the per-manufacturer records, it has no ManufacturersId and
 * uses an int key.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 微信公众号第三方平台配置
    /// </summary>
    [Serializable]
    public class WXComponentConfig
    {
        #region 实体属性

        /// <summary>
        /// An int key rather than a long, and there is no IdStr companion as on the other records.
        /// </summary>
        private int _id;
        /// <summary>
        /// 编号
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _appid;
        /// <summary>
        /// AppId
        /// </summary>
        public string AppId
        {
            get { return _appid; }
            set { _appid = value; }
        }

        private string _appsecret;
        /// <summary>
        /// AppSecret
        /// </summary>
        public string AppSecret
        {
            get { return _appsecret; }
            set { _appsecret = value; }
        }

        private string _token;
        /// <summary>
        /// Token
        /// </summary>
        public string Token
        {
            get { return _token; }
            set { _token = value; }
        }

        private string _encodingaeskey;
        /// <summary>
        /// EncodingAesKey
        /// </summary>
        public string EncodingAesKey
        {
            get { return _encodingaeskey; }
            set { _encodingaeskey = value; }
        }

        /// <summary>
        /// Holds one ticket string; assigning a new one replaces the old, since no history is kept.
        /// </summary>
        private string _componentverifyticket;
        /// <summary>
        /// 微信服务器推送过来的component_verify_ticket
        /// </summary>
        public string ComponentVerifyTicket
        {
            get { return _componentverifyticket; }
            set { _componentverifyticket = value; }
        }

        private string _componentaccesstoken;
        /// <summary>
        /// 第三方平台的component_access_token
        /// </summary>
        public string ComponentAccessToken
        {
            get { return _componentaccesstoken; }
            set { _componentaccesstoken = value; }
        }

        /// <summary>
        /// The expiry is kept as a string, returned exactly as stored, and must be parsed before
        /// any time comparison.
        /// </summary>
        private string _componentaccesstokenexpires;
        /// <summary>
        /// 第三方平台的component_access_token过期时间
        /// </summary>
        public string ComponentAccessTokenExpires
        {
            get { return _componentaccesstokenexpires; }
            set { _componentaccesstokenexpires = value; }
        }

        private string _remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        private DateTime _createtime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        #endregion
    }
}
