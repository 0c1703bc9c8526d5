/*
 * Holds one WeChat official account for a manufacturer and customer. It keeps the account name,
 * AppId, merchant id and AppSecret, together with a cached access token and JS ticket, each with
 * its own expiry string. Accessors are field-backed with no parsing, so the token and ticket pairs
 * are only as current as the last values assigned.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 微信公众号
    /// </summary>
    [Serializable]
    public class WeixPublicNum
    {
        #region 实体属性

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

        private Guid _customerid;
        /// <summary>
        /// 客户编号
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }

        private string _publicname;
        /// <summary>
        /// 公众号名称
        /// </summary>
        public string PublicName
        {
            get { return _publicname; }
            set { _publicname = value; }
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

        /// <summary>
        /// Stored as a string rather than a number, so leading zeros or non-digit text are kept
        /// exactly as given.
        /// </summary>
        private string _uin;
        /// <summary>
        /// 商户Id
        /// </summary>
        public string Uin
        {
            get { return _uin; }
            set { _uin = value; }
        }

        private string _appsecret;
        /// <summary>
        /// AppSecret
        /// </summary>
        public string Appsecret
        {
            get { return _appsecret; }
            set { _appsecret = value; }
        }

        private DateTime _createdate;
        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime CreateDate
        {
            get { return _createdate; }
            set { _createdate = value; }
        }

        /// <summary>
        /// AccessToken pairs with AccessExpires and JSTicket with JSAccessExpires. The class does
        /// not link the members of each pair, so updating one value leaves its partner unchanged.
        /// </summary>
        private string _AccessToken;
        /// <summary>
        /// AccessToken
        /// </summary>
        public string AccessToken
        {
            get { return _AccessToken; }
            set { _AccessToken = value; }
        }

        private string _JSTicket;
        /// <summary>
        /// JSTicket
        /// </summary>
        public string JSTicket
        {
            get { return _JSTicket; }
            set { _JSTicket = value; }
        }

        /// <summary>
        /// Expiry strings are returned as stored and must be parsed before comparison with the
        /// current time; null means no value was ever assigned.
        /// </summary>
        private string _AccessExpires;
        /// <summary>
        /// AccessToken过期日
        /// </summary>
        public string AccessExpires
        {
            get { return _AccessExpires; }
            set { _AccessExpires = value; }
        }

        private string _JSAccessExpires;
        /// <summary>
        /// JsApsTicket过期日
        /// </summary>
        public string JSAccessExpires
        {
            get { return _JSAccessExpires; }
            set { _JSAccessExpires = value; }
        }

        #endregion
    }
}
