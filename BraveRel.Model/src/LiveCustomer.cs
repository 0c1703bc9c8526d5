/*
 * Tracks one customer's presence in a live broadcast: an online flag, a like count, the last entry
 * time, the watch length and the creation time. It also carries display details such as a row
 * index, avatar URLs, name, phone, order total, organization, message, area and level. Every
 * member is a plain value. WatchLengthTimeStr and the display members are filled separately and
 * are not computed from the stored numbers here.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// LiveCustomer
    /// </summary>	
    [Serializable]
    public class LiveCustomer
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
        /// Base-10 text of Id; LiveIdStr mirrors it for LiveId.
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
        /// Plain flag; setting it does not touch LastBeginTime or WatchLengthTime.
        /// </summary>
        private bool _isonline;
        /// <summary>
        /// 是否在线
        /// </summary>
        public bool IsOnLine
        {
            set { _isonline = value; }
            get { return _isonline; }
        }
        /// <summary>
        /// This per-customer count is separate from LiveBroadcast.FabulousNumber, and neither is
        /// summed into the other here.
        /// </summary>
        private int _fabulousnumber;
        /// <summary>
        /// 点赞数
        /// </summary>
        public int FabulousNumber
        {
            set { _fabulousnumber = value; }
            get { return _fabulousnumber; }
        }
        /// <summary>
        /// Defaults to DateTime.MinValue until set; no elapsed time is computed from it in this
        /// class.
        /// </summary>
        private System.DateTime _lastbegintime;
        /// <summary>
        /// 进入直播间时间
        /// </summary>
        public System.DateTime LastBeginTime
        {
            set { _lastbegintime = value; }
            get { return _lastbegintime; }
        }


        /// <summary>
        /// An int whose unit is not fixed here; WatchLengthTimeStr holds separate text and is not
        /// derived from this value.
        /// </summary>
        private int _watchlengthtime;
        /// <summary>
        /// 观看时长
        /// </summary>
        public int WatchLengthTime
        {
            set { _watchlengthtime = value; }
            get { return _watchlengthtime; }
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
        /// 序号
        /// </summary>
        public int Index
        {
            // Display position set by a caller, not derived from Id or from any ordering here.
            get; set;
        }
        /// <summary>
        /// 微信头像Url
        /// </summary>
        public string CusWXHeadUrl
        {
            // CusWXHeadUrl and CusWXHeadUrl2 are two independent strings, and nothing here picks
            // between them or CusHeadImg.
            get; set;
        }

        /// <summary>
        /// 微信头像Url
        /// </summary>
        public string CusWXHeadUrl2
        {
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
            get; set;
        }

        /// <summary>
        /// 观看时长
        /// </summary>
        public string WatchLengthTimeStr
        {
            get; set;
        }
        /// <summary>
        /// 机构id
        /// </summary>
        public Guid AffidataId
        {
            // Guid.Empty until set; AffidataName is kept apart and is not looked up from this id.
            get;set;
        }

        /// <summary>
        /// 机构
        /// </summary>
        public string AffidataName
        {
            get;set;
        }

        /// <summary>
        /// 留言
        /// </summary>
        public string Messages
        {
            get;set;
        }

        /// <summary>
        /// 区域
        /// </summary>
        public string AttributionAreaName
        {
            get;set;
        }

        /// <summary>
        /// 等级名称
        /// </summary>
        public string LevelName
        {
            // Text only; no level id is held here to match it against LiveBroadcast.LevelIds.
            get;set;
        }
    }
}
