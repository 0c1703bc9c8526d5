/*
 * Holds a customer's WeChat mini program profile as a serializable record, with one property per
 * private field plus a text form of its 64-bit id. Nothing here sets the timestamps or checks the
 * openid, so callers fill every value.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 客户微信信息
    /// </summary>
    [Serializable]
    public class CustomerWxInfo
    {
        private Int64 _id;

        /// <summary>
        /// 上级编号
        /// </summary>
        private Guid _manufacturersid;

        /// <summary>
        /// 客户编号
        /// </summary>
        private Guid _customerid;

        /// <summary>
        /// 微信小程序openid
        /// </summary>
        private string _wxsmallopenid;

        /// <summary>
        /// 微信昵称
        /// </summary>
        private string _nickname;

        /// <summary>
        /// 微信头像
        /// </summary>
        private string _wxphoto;

        /// <summary>
        /// 头像地址
        /// </summary>
        private string _avatarurl;

        /// <summary>
        /// Starts at DateTime.MinValue like _createtime, and nothing here updates it when other
        /// fields change.
        /// </summary>
        private DateTime _updatetime;

        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _createtime;

        public Int64 Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public String IdStr
        {
            // Computed from Id on each read; Id 1024 reads "1024".
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 上级编号
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        /// <summary>
        /// 客户编号
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }

        /// <summary>
        /// 微信小程序openid
        /// </summary>
        public string WXSmallOpenId
        {
            // WeChat openids are issued per app, so this value identifies the customer only within
            // the one mini program.
            get { return _wxsmallopenid; }
            set { _wxsmallopenid = value; }
        }

        /// <summary>
        /// 微信昵称
        /// </summary>
        public string Nickname
        {
            get { return _nickname; }
            set { _nickname = value; }
        }

        /// <summary>
        /// 微信头像
        /// </summary>
        public string WXPhoto
        {
            get { return _wxphoto; }
            set { _wxphoto = value; }
        }

        /// <summary>
        /// 微信头像
        /// </summary>
        public string avatarUrl
        {
            // Named in lower camel case unlike its neighbours; binders and serializers that match
            // by property name expect exactly avatarUrl, so renaming it changes the external
            // shape.
            get { return _avatarurl; }
            set { _avatarurl = value; }
        }

        public DateTime UpdateTime
        {
            get { return _updatetime; }
            set { _updatetime = value; }
        }

        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
    }
}
