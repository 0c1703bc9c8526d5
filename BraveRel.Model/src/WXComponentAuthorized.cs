/*
 * Stores, per manufacturer, one account that has granted authorization to a WeChat third-party
 * platform. It keeps the account's appid, its authorizer access token with expiry and refresh
 * token, the granted permissions, and profile details such as nickname, avatar, original id,
 * principal name and QR code address. Every value goes in and comes out as a string through
 * field-backed accessors with no parsing. Structured items such as permission lists or type info
 * are therefore kept exactly as assigned. IdStr is rebuilt from the long Id on each read.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 已授权的公众号
    /// </summary>
    [Serializable]
    public class WXComponentAuthorized
    {

        #region 实体属性
        /// <summary>
        /// Long key; IdStr formats it, so Id 77 reads back as "77".
        /// </summary>
        private long _id;
        /// <summary>
        /// 编号
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 编号字符串
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        private Guid _manufacturersid;
        /// <summary>
        /// 厂商编号
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        /// <summary>
        /// Appid of the authorizing account, kept as a raw string; nothing here checks that it is
        /// unique per manufacturer.
        /// </summary>
        private string _authorizer_appid;
        /// <summary>
        /// 授权方appid
        /// </summary>
        public string Authorizer_appid
        {
            get { return _authorizer_appid; }
            set { _authorizer_appid = value; }
        }

        /// <summary>
        /// Call credential kept alongside its expiry and refresh token. The class does not tie the
        /// three together, so a caller that replaces the token must set the expiry itself.
        /// </summary>
        private string _authorizer_access_token;
        /// <summary>
        /// 授权方应用调用凭据
        /// </summary>
        public string Authorizer_access_token
        {
            get { return _authorizer_access_token; }
            set { _authorizer_access_token = value; }
        }

        /// <summary>
        /// The expiry is a string rather than a DateTime, so it must be parsed before any
        /// comparison with the current time; the class returns whatever text was stored.
        /// </summary>
        private string _authorizer_access_token_expires;
        /// <summary>
        /// 授权方应用凭据有效期过期时间
        /// </summary>
        public string Authorizer_access_token_expires
        {
            get { return _authorizer_access_token_expires; }
            set { _authorizer_access_token_expires = value; }
        }

        private string _authorizer_refresh_token;
        /// <summary>
        /// 授权方应用调用凭据刷新凭据
        /// </summary>
        public string Authorizer_refresh_token
        {
            get { return _authorizer_refresh_token; }
            set { _authorizer_refresh_token = value; }
        }

        /// <summary>
        /// The permission list is stored as one string, which the class neither parses nor
        /// validates.
        /// </summary>
        private string _func_info;
        /// <summary>
        /// 授权权限列表
        /// </summary>
        public string Func_info
        {
            get { return _func_info; }
            set { _func_info = value; }
        }

        private string _nick_name;
        /// <summary>
        /// 公众号昵称
        /// </summary>
        public string Nick_name
        {
            get { return _nick_name; }
            set { _nick_name = value; }
        }

        private string _head_img;
        /// <summary>
        /// 公众号头像
        /// </summary>
        public string Head_img
        {
            get { return _head_img; }
            set { _head_img = value; }
        }

        private string _service_type_info;
        /// <summary>
        /// 服务号
        /// </summary>
        public string Service_type_info
        {
            get { return _service_type_info; }
            set { _service_type_info = value; }
        }
        private string _verify_type_info;
        /// <summary>
        /// 认证类型
        /// </summary>
        public string Verify_type_info
        {
            get { return _verify_type_info; }
            set { _verify_type_info = value; }
        }

        private string _user_name;
        /// <summary>
        /// 公众号原始id
        /// </summary>
        public string User_name
        {
            get { return _user_name; }
            set { _user_name = value; }
        }

        private string _principal_name;
        /// <summary>
        /// 主体名称
        /// </summary>
        public string Principal_name
        {
            get { return _principal_name; }
            set { _principal_name = value; }
        }

        /// <summary>
        /// Its summary allows an empty value, and it stays null when never assigned, so readers
        /// should not assume text is present.
        /// </summary>
        private string _alias;
        /// <summary>
        /// 公众号所设置的微信号，可能为空
        /// </summary>
        public string Alias
        {
            get { return _alias; }
            set { _alias = value; }
        }

        private string _business_info;
        /// <summary>
        /// 功能开通情况
        /// </summary>
        public string Business_info
        {
            get { return _business_info; }
            set { _business_info = value; }
        }

        private string _qrcode_url;
        /// <summary>
        /// 二维码地址
        /// </summary>
        public string Qrcode_url
        {
            get { return _qrcode_url; }
            set { _qrcode_url = value; }
        }

        private string _description;
        /// <summary>
        /// 描述
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// The only timestamp on the record; it is DateTime.MinValue until assigned, since nothing
        /// here sets it automatically.
        /// </summary>
        private DateTime _updatetime;
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime UpdateTime
        {
            get { return _updatetime; }
            set { _updatetime = value; }
        }
        #endregion
    }
}
