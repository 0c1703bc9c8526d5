/*
 * Records a password entry for one customer and one live broadcast, with the time it was created.
 * Members are plain get/set values plus id text helpers. No comparison with LiveBroadcast.Password
 * happens in this class.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// LivePassword
    /// </summary>
    [Serializable]
    public class LivePassword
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
        /// Stored as given and null until set; nothing in this class compares it with anything.
        /// </summary>
        private string _password;
        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            set { _password = value; }
            get { return _password; }
        }
        /// <summary>
        /// Defaults to DateTime.MinValue; the class does not set it itself.
        /// </summary>
        private DateTime _createtime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        #endregion Model

    }
}
