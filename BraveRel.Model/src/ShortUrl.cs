/*
 * Holds one stored URL with a numeric Id, a type code, and creation and expiry times, as a
 * serializable object of plain get/set properties with no logic.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 短连接
    /// </summary>
    [Serializable]
    public class ShortUrl
    {
        private long _id;
        private string _url;
        private int _type;
        private DateTime _createtime;
        private DateTime _expiringtime;
        /// <summary>
        /// Id
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 获取Id(string类型)
        /// </summary>
        public string IdStr
        {
            get
            {
                return this.Id.ToString();
            }
        }

        /// <summary>
        /// 地址
        /// </summary>
        public string Url
        {
            // Url is stored as given; no format check or shortening happens in this class.
            get { return _url; }
            set { _url = value; }
        }

        /// <summary>
        /// 标识
        /// </summary>
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        /// <summary>
        /// 失效时间
        /// </summary>
        public DateTime ExpiringTime
        {
            // ExpiringTime is never compared with the clock or with CreateTime here, so to this
            // class an expired entry looks no different from a live one.
            get { return _expiringtime; }
            set { _expiringtime = value; }
        }
    }
}
