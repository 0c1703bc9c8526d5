/*
 * Holds one comment posted in a live broadcast: the broadcast id, the customer id, the text and
 * when it was posted, plus display details about the commenter. The display members are
 * auto-properties with no link to CustomerId here. IsCurCustComment is a stored flag rather than a
 * comparison, so whoever builds the object must set these values.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// LiveComment
    /// </summary>	
    [Serializable]
    public class LiveComment
    {
        #region Model
        private long _id;
        /// <summary>
        /// Id
        /// </summary>
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// Base-10 text of Id; LiveIdStr does the same for LiveId.
        /// </summary>
        public string IdStr
        {
            get
            {
                return Id.ToString();
            }
        }
        private long _liveid;
        /// <summary>
        /// 直播Id
        /// </summary>
        public long LiveId
        {
            set { _liveid = value; }
            get { return _liveid; }
        }
        public string LiveIdStr
        {
            get
            {
                return LiveId.ToString();
            }
        }
        private System.Guid _customerid;
        /// <summary>
        /// 客户ID
        /// </summary>
        public System.Guid CustomerId
        {
            set { _customerid = value; }
            get { return _customerid; }
        }
        /// <summary>
        /// Stored as given, with no length limit or trimming applied here, and null until set.
        /// </summary>
        private string _content;
        /// <summary>
        /// 评论内容
        /// </summary>
        public string Content
        {
            set { _content = value; }
            get { return _content; }
        }
        private System.DateTime _createtime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public System.DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        #endregion Model
        /// <summary>
        /// 微信头像Url
        /// </summary>
        public string CusWXHeadUrl
        {
            // CusWXHeadUrl and CusHeadImg are kept side by side, and nothing here picks one over
            // the other.
            get; set;
        }
        /// <summary>
        /// 上传的客户头像
        /// </summary>
        public string CusHeadImg
        {
            get; set;
        }
        /// <summary>
        /// 微信号名称
        /// </summary>
        public string CusWXName
        {
            get; set;
        }

        /// <summary>
        /// 客户手机
        /// </summary>
        public string CusMobile
        {
            get; set;
        }

        /// <summary>
        /// 订单总额
        /// </summary>
        public decimal OrderSum
        {
            // Decimal total stored as set; it is not summed from any list here.
            get; set;
        }

        /// <summary>
        /// 是否属于本客户发的
        /// </summary>
        public bool IsCurCustComment
        {
            get;set;
        }
    }
}
