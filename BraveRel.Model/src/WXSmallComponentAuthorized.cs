/*
 * Holds the authorization state between a manufacturer and a third-party platform component for
 * one mini program. It records the component app ID, a status and message, the authorizing
 * company's details, the authorizer's app ID and user name, access and refresh tokens with an
 * expiry, the auth code, the authorization XML, and creation and update times. Every property is a
 * pass-through to its field apart from idStr, which formats id as text. The token expiry is a
 * string rather than a DateTime, so checking whether the access token is still valid means parsing
 * it in the caller.
 */
using System;


namespace BraveRel.Model
{
    /// <summary>
    /// Because of [Serializable], the token and auth code fields are included in any serialized
    /// copy of the object.
    /// </summary>
    [Serializable]
    public class WXSmallComponentAuthorized
    {
        /// <summary>
        /// A long key. The properties use lowercase id and idStr, unlike the Id and IdStr of the
        /// sibling models, so mapping by exact name must match this casing.
        /// </summary>
        private long _id;
        
        /// <summary>
        /// 厂家ID
        /// </summary>
        private Guid _manufacturersid;

        /// <summary>
        /// 三方组件APPID
        /// </summary>
        private string _component_appid;

        /// <summary>
        /// 状态 1待授权，2授权中，3授权成功，4授权失败
        /// </summary>
        private string _status;

        /// <summary>
        /// 提示信息
        /// </summary>
        private string _msg;

        /// <summary>
        /// 公司名
        /// </summary>
        private string _name;

        /// <summary>
        /// 企业代码(企业代码类型为非统一社会信用代码时才会下发)
        /// </summary>
        private string _code;

        /// <summary>
        /// 法人姓名 (企业注册证件类型为个体户、个人时才返回)
        /// </summary>
        private string _legal_persona_name;

        /// <summary>
        /// 法人微信号 (企业注册证件类型为个体户、个人时才返回
        /// </summary>
        private string _legal_persona_wechat;

        /// <summary>
        /// 授权方小程序用户名
        /// </summary>
        private string _authorizer_username;

        /// <summary>
        /// 授权方小程序appid
        /// </summary>
        private string _authorizer_appid;

        /// <summary>
        /// 授权方接口调用凭据令牌
        /// </summary>
        private string _authorizer_access_token;

        /// <summary>
        /// 授权方接口调用凭据令牌有效期
        /// </summary>
        private string _authorizer_access_token_expires;

        /// <summary>
        /// 授权方唯一凭证刷新令牌
        /// </summary>
        private string _authorizer_refresh_token; 

        /// <summary>
        /// 授权时间
        /// </summary>
        private DateTime _createtime;

        /// <summary>
        /// 授权码（此处的授权码仅用于通知，非用户在手机端看到的授权码）
        /// </summary>
        private string _auth_code;

        /// <summary>
        /// 授权poxml明文数据
        /// </summary>
        private string _authxmldata;

        /// <summary>
        /// 更新时间
        /// </summary>
        private DateTime _updatetime;

        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Computed from id on each read with long.ToString(); for example, id 7 gives "7". There
        /// is no setter.
        /// </summary>
        public string idStr
        {
            get { return id.ToString(); }
        }
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        public string Component_appid
        {
            get { return _component_appid; }
            set { _component_appid = value; }
        }
        /// <summary>
        /// A string even though its field note lists numeric codes, so checks are string
        /// comparisons: "3" matches "3", but " 3" does not.
        /// </summary>
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }
        public string Msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Per the field notes, Code and the legal person fields are filled only for some
        /// registration types, so null is a normal value for them.
        /// </summary>
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }
        public string Legal_persona_name
        {
            get { return _legal_persona_name; }
            set { _legal_persona_name = value; }
        }
        public string Legal_persona_wechat
        {
            get { return _legal_persona_wechat; }
            set { _legal_persona_wechat = value; }
        }
        public string Authorizer_userName
        {
            get { return _authorizer_username; }
            set { _authorizer_username = value; }
        }
        public string Authorizer_appid
        {
            get { return _authorizer_appid; }
            set { _authorizer_appid = value; }
        }
        public string Authorizer_access_token
        {
            get { return _authorizer_access_token; }
            set { _authorizer_access_token = value; }
        }
        /// <summary>
        /// Text in whatever format the caller writes; no unit or parsing is fixed here.
        /// </summary>
        public string Authorizer_access_token_expires
        {
            get { return _authorizer_access_token_expires; }
            set { _authorizer_access_token_expires = value; }
        }

        /// <summary>
        /// Stored separately from the access token, so replacing the access token leaves this value
        /// as it was.
        /// </summary>
        public string Authorizer_refresh_token
        {
            get { return _authorizer_refresh_token; }
            set { _authorizer_refresh_token = value; }
        }

        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        public string Auth_code
        {
            get { return _auth_code; }
            set { _auth_code = value; }
        }
        /// <summary>
        /// Holds the whole XML text as one string; no parsing happens here.
        /// </summary>
        public string AuthXMLData
        {
            get { return _authxmldata; }
            set { _authxmldata = value; }
        }
        /// <summary>
        /// CreateTime and UpdateTime are independent, and neither is set automatically.
        /// </summary>
        public DateTime UpdateTime
        {
            get { return _updatetime; }
            set { _updatetime = value; }
        }
    }
}
