/*
 * Describes one live broadcast room: owner, host, titles, schedule, images, room switches, view
 * counts, audience scope, viewing mode and display style, plus lists of comments, products and
 * coupons. Most members are plain get/set values. The Text properties derive short count strings
 * through GetBigNumberText, and IdStr renders the id. The summaries document codes for State,
 * LivingType, ViewMode and LivingStyle, but none of them is enforced here. The IList members start
 * as null, so readers must check them before use.
 */
using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// LiveBroadcast
    /// </summary>	
    [Serializable]
    public class LiveBroadcast
    {
        #region Model

        /// <summary>
        /// Auto-properties with no link to StaffId or State in this class; they hold whatever text
        /// a caller sets.
        /// </summary>
        public string StaffName
        {
            get;set;
        }
        /// <summary>
        /// 状态名称
        /// </summary>
        public string StateName
        {
            get;set;
        }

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
        /// Base-10 text of Id, which keeps every digit of a 64-bit id when it is sent as a string.
        /// </summary>
        public string IdStr
        {
            get
            {
                return Id.ToString();
            }
        }
        private System.Guid _manufacturersid;
        /// <summary>
        /// 厂家ID
        /// </summary>
        public System.Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }
        private string _title;
        /// <summary>
        /// 直播标题
        /// </summary>
        public string Title
        {
            set { _title = value; }
            get { return _title; }
        }
        private string _shorttile;
        /// <summary>
        /// 短标题
        /// </summary>
        public string ShortTile
        {
            set { _shorttile = value; }
            get { return _shorttile; }
        }
        /// <summary>
        /// Plain flag; StaffId is stored whatever this value is, so nothing here clears the host id
        /// for a main-account broadcast.
        /// </summary>
        private bool _ismainaccountlive;
        /// <summary>
        /// 是否总账号直播
        /// </summary>
        public bool IsMainAccountLive
        {
            set { _ismainaccountlive = value; }
            get { return _ismainaccountlive; }
        }
        private System.Guid _staffid;
        /// <summary>
        /// 员工（主播）ID
        /// </summary>
        public System.Guid StaffId
        {
            set { _staffid = value; }
            get { return _staffid; }
        }
        /// <summary>
        /// BeginDate and EndDate are not checked against each other, so an end before the start is
        /// stored as given; both default to DateTime.MinValue.
        /// </summary>
        private System.DateTime _begindate;
        /// <summary>
        /// 开播时间
        /// </summary>
        public System.DateTime BeginDate
        {
            set { _begindate = value; }
            get { return _begindate; }
        }
        private System.DateTime _enddate;
        /// <summary>
        /// 结束时间
        /// </summary>
        public System.DateTime EndDate
        {
            set { _enddate = value; }
            get { return _enddate; }
        }
        /// <summary>
        /// CoverImg, CoverImgKey, CoverImgUrl and CoverOldName are four separate values, and none
        /// is derived from another.
        /// </summary>
        private string _coverimg;
        /// <summary>
        /// 封面图
        /// </summary>
        public string CoverImg
        {
            set { _coverimg = value; }
            get { return _coverimg; }
        }
        private string _shareposterimg;
        /// <summary>
        /// 分享海报图
        /// </summary>
        public string SharePosterImg
        {
            set { _shareposterimg = value; }
            get { return _shareposterimg; }
        }
        private bool _iscomment;
        /// <summary>
        /// 直播间评论开关
        /// </summary>
        public bool IsComment
        {
            set { _iscomment = value; }
            get { return _iscomment; }
        }

        /// <summary>
        /// Key, URL and original name of the cover; the BackGroupImg and SharePosterImg members
        /// repeat the same three-part pattern.
        /// </summary>
        public string CoverImgKey
        {
            get;set;
        }

        public string CoverImgUrl
        {
            get;set;
        }

        public string CoverOldName
        {
            get;set;
        }

        public string BackGroupImgKey
        {
            get;set;
        }

        public string BackGroupImgUrl
        {
            get;set;
        }

        public string BackGroupOldName
        {
            get;set;
        }
        public string CompanyName
        {
            get;set;
        }
        public string CompanyLogoUrl
        {
            get;set;
        }
        public string SharePosterImgKey
        {
            get;set;
        }
        public string SharePosterImgUrl
        {
            get;set;
        }
        public string SharePosterOldName
        {
            get;set;
        }
        private bool _iscoupon;
        /// <summary>
        /// 直播间优惠券开关
        /// </summary>
        public bool IsCoupon
        {
            set { _iscoupon = value; }
            get { return _iscoupon; }
        }
        /// <summary>
        /// Defaults to 0, which lies outside the documented codes, so a new object reports no valid
        /// state until one is set; other ints are accepted too.
        /// </summary>
        private int _state;
        /// <summary>
        /// 状态，1-未开始，2-正在直播，3-已结束
        /// </summary>
        public int State
        {
            set { _state = value; }
            get { return _state; }
        }

        /// <summary>
        /// 直播商品数量
        /// </summary>
        public int ProductTotalQty
        {
            get;set;
        }

        /// <summary>
        /// Kept apart from LiveCustomerQty: LiveCustomerQtyText shows only that count and does not
        /// add this value.
        /// </summary>
        private int _fictitiousnumber;
        /// <summary>
        /// 虚拟浏览量
        /// </summary>
        public int FictitiousNumber
        {
            set { _fictitiousnumber = value; }
            get { return _fictitiousnumber; }
        }
        private int _fabulousnumber;
        /// <summary>
        /// 虚拟打赏量
        /// </summary>
        public int FabulousNumber
        {
            set { _fabulousnumber = value; }
            get { return _fabulousnumber; }
        }

        /// <summary>
        /// 观看直播人数
        /// </summary>
        public int LiveCustomerQty
        {
            get;set;
        }
        /// <summary>
        /// 观看直播人数
        /// </summary>
        public string LiveCustomerQtyText
        {
            // Converts the int count to decimal and formats it, so 9999 prints "9999" and 15000
            // becomes 15 and then "1.5w".
            get { return GetBigNumberText(LiveCustomerQty); }
        }

        /// <summary>
        /// 直播评论数
        /// </summary>
        public int LiveCommentQty
        {
            get; set;
        }
        /// <summary>
        /// 直播评论数
        /// </summary>
        public string LiveCommentQtyText
        {
            // Same formatting as the customer count, so 123456 comments show as "12.4w" after
            // 123.456 is rounded up to 124.
            get { return GetBigNumberText(LiveCommentQty); }
        }
        /// <summary>
        /// 虚拟打赏量
        /// </summary>
        public string FabulousNumberText
        {
            get { return GetBigNumberText(FabulousNumber); }
        }

        /// <summary>
        /// Same rule as LifeDecorate.GetBigNumberText. Values under 10000, negatives included,
        /// print unchanged; larger ones are divided by 1000, rounded up, divided by 10 and given a
        /// "w" suffix, so 10000 shows as "1w" and 10001 as "1.1w".
        /// </summary>
        public string GetBigNumberText(decimal d)
        {
            if (d < 10000)
            {
                return d.ToString();
            }
            return (Math.Ceiling(d / 1000) / 10).ToString() + "w";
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
        private bool _release;
        /// <summary>
        /// 是否上架
        /// </summary>
        public bool Release
        {
            set { _release = value; }
            get { return _release; }
        }
        /// <summary>
        /// Int counter whose unit is not fixed by this class; it is stored, not computed from
        /// BeginDate or LastStartDate.
        /// </summary>
        private int _livelengthtime;
        /// <summary>
        /// 当前直播间的累计开播时间
        /// </summary>
        public int LiveLengthTime
        {
            set { _livelengthtime = value; }
            get { return _livelengthtime; }
        }
        /// <summary>
        /// Plain int paired with LiveLengthTime; no arithmetic between the two happens here.
        /// </summary>
        private int _stoplengthtime;
        public int StopLengthTime
        {
            set { _stoplengthtime = value; }
            get { return _stoplengthtime; }
        }
        /// <summary>
        /// LastStartDate, LastStopDate and LastPushFlowDate are independent stamps, and this class
        /// updates none of them when State changes.
        /// </summary>
        private System.DateTime _laststopdate;
        /// <summary>
        /// 结束时间
        /// </summary>
        public System.DateTime LastStopDate
        {
            set { _laststopdate = value; }
            get { return _laststopdate; }
        }
        private int _liveflow;
        /// <summary>
        /// 直播流量
        /// </summary>
        public int LiveFlow
        {
            set { _liveflow = value; }
            get { return _liveflow; }
        }
        private System.DateTime _laststartdate;
        /// <summary>
        /// 开始时间
        /// </summary>
        public System.DateTime LastStartDate
        {
            set { _laststartdate = value; }
            get { return _laststartdate; }
        }
        private System.DateTime _lastpushflowdate;
        /// <summary>
        /// 推流时间
        /// </summary>
        public System.DateTime LastPushFlowDate
        {
            set { _lastpushflowdate = value; }
            get { return _lastpushflowdate; }
        }
        private bool _isexpiredshow;
        /// <summary>
        /// 是否预告
        /// </summary>
        public bool IsExpiredShow
        {
            set { _isexpiredshow = value; }
            get { return _isexpiredshow; }
        }
        /// <summary>
        /// Defaults to 0, the documented normal type; no other member here reacts to this value.
        /// </summary>
        private int _livingtype;
        /// <summary>
        /// 直播类型，0-普通状态，1-循环直播
        /// </summary>
        public int LivingType
        {
            set { _livingtype = value; }
            get { return _livingtype; }
        }
        private bool _iscusopen;
        /// <summary>
        /// 是否客户范围
        /// </summary>
        public bool IsCusOpen
        {
            set { _iscusopen = value; }
            get { return _iscusopen; }
        }
        /// <summary>
        /// Ids held as a single string, with no separator or parsing defined here, so the format is
        /// up to the code that writes and reads it. The same holds for AttributionAreaIds and
        /// LiveAgencyIds.
        /// </summary>
        private string _levelids;
        /// <summary>
        /// 指定等级IDs
        /// </summary>
        public string LevelIds
        {
            set { _levelids = value; }
            get { return _levelids; }
        }
        private string _attributionareaids;
        /// <summary>
        /// 指定区域IDs
        /// </summary>
        public string AttributionAreaIds
        {
            set { _attributionareaids = value; }
            get { return _attributionareaids; }
        }
        /// <summary>
        /// An int, unlike the bool range switch IsCusOpen, so tests must compare it against a
        /// number.
        /// </summary>
        private int _isagencyopen;
        public int IsAgencyOpen
        {
            set { _isagencyopen = value; }
            get { return _isagencyopen; }
        }
        private string _liveagencyids;
        /// <summary>
        /// 指定经销商IDs
        /// </summary>
        public string LiveAgencyIds
        {
            set { _liveagencyids = value; }
            get { return _liveagencyids; }
        }
        private bool _isdiversionlive;
        /// <summary>
        /// 是否引流直播
        /// </summary>
        public bool IsDiversionLive
        {
            set { _isdiversionlive = value; }
            get { return _isdiversionlive; }
        }
        /// <summary>
        /// These two flags are independent; both may be true at once, and nothing here resolves
        /// that.
        /// </summary>
        private bool _isnoguestcustomer;
        /// <summary>
        /// 是否真实客户能看
        /// </summary>
        public bool IsNoGuestCustomer
        {
            set { _isnoguestcustomer = value; }
            get { return _isnoguestcustomer; }
        }
        private bool _isnodistributioncustomer;
        /// <summary>
        /// 是否分销客户能看
        /// </summary>
        public bool IsNoDistributionCustomer
        {
            set { _isnodistributioncustomer = value; }
            get { return _isnodistributioncustomer; }
        }
        private string _backgroupimg;
        /// <summary>
        /// 直播背景图
        /// </summary>
        public string BackGroupImg
        {
            set { _backgroupimg = value; }
            get { return _backgroupimg; }
        }
        /// <summary>
        /// Only the documented value 2 relates to Password, and nothing here requires Password to
        /// be set or cleared for the other modes; 0 is the default and lies outside the listed
        /// values.
        /// </summary>
        private int _viewmode;
        /// <summary>
        /// 观看模式 1-公开-所有人可看，2-加密码，3-客户专享
        /// </summary>
        public int ViewMode
        {
            set { _viewmode = value; }
            get { return _viewmode; }
        }
        private string _password;
        /// <summary>
        /// 直播密码（后台设置）
        /// </summary>
        public string Password
        {
            set { _password = value; }
            get { return _password; }
        }

        /// <summary>
        /// 微信直播间房间ID
        /// </summary>
        private string _wxroomid;
        /// <summary>
        /// Stored independently of LivingStyle and WxLiveStatus; nothing here requires it when the
        /// Wx style is chosen.
        /// </summary>
        public string WxRoomId
        {
            set { _wxroomid = value; }
            get { return _wxroomid; }
        }

        /// <summary>
        /// 微信直播间房间名称
        /// </summary>
        private string _wxroomname;
        public string WxRoomName
        {
            set { _wxroomname = value; }
            get { return _wxroomname; }
        }

        /// <summary>
        /// Defaults to 0, outside the documented 1–3, so a new object has no style until one is
        /// set.
        /// </summary>
        private int _livingstyle;
        /// <summary>
        /// 直播样式 -直播间选择 1-默认直播样式，2-微信直播间，3-腾讯云
        /// </summary>
        public int LivingStyle
        {
            set { _livingstyle = value; }
            get { return _livingstyle; }
        }
        #endregion Model

        /// <summary>
        /// 评论列表
        /// </summary>
        public IList<LiveComment> LiveCommentList { get; set; }

        /// <summary>
        /// 关联商品列表
        /// </summary>
        public IList<LiveProduct> LiveProductList { get; set; }

        /// <summary>
        /// 关联商品的商品信息列表
        /// </summary>
        public IList<ProductData> LiveProductInfoList { get; set; }
        /// <summary>
        /// 关联商品列表
        /// </summary>
        public IList<LiveProduct> LiveIsUpperWallProductList { get; set; }
        /// <summary>
        /// 关联优惠券列表
        /// </summary>
        public IList<LiveCoupon> LiveCouponList { get; set; }
        /// <summary>
        /// 关联优惠券列表,返回的是优惠券的信息
        /// </summary>
        public IList<Coupon> LiveCouponInfoList { get; set; }

        /// <summary>
        /// 是否跨天
        /// </summary>
        public bool IsCrossDays
        {
            // Stored flag; it is not computed from BeginDate and EndDate here.
            set;get;
        }

        /// <summary>
        /// 当日直播时间文字
        /// </summary>
        public string DateText1
        {
            set; get;
        }

        /// <summary>
        /// 不是当日直播时间文字
        /// </summary>
        public string DateText2
        {
            set; get;
        }

        /// <summary>
        /// 直播时长计算（当前时间-开始直播时间）
        /// </summary>
        public string LiveDuration
        {
            // Text filled by a caller; no duration is computed in this class.
            get; set;
        }

        /// <summary>
        /// 直播开始时长
        /// </summary>
        public int BeginDurationSeconds
        {
            // Stored value, not derived from BeginDate here.
            set;get;
        }

        /// <summary>
        /// 直播状态
        /// </summary>
        public int LivingState
        {
            get;set;
        }

        /// <summary>
        /// 是否点赞过该直播
        /// </summary>
        public bool IsLikeLive
        {
            get;set;
        }
        
        /// <summary>
        /// 是否已请求订阅消息
        /// </summary>
        public bool IsSubscribe
        {
            get;set;
        }

        /// <summary>
        /// String forms set by a caller for BeginDate and EndDate; they are not refreshed when the
        /// DateTime values change.
        /// </summary>
        public string BeginDateStamp
        {
            get; set;
        }

        public string EndDateStamp
        {
            get; set;
        }
        public string BeginDateStr
        {
            get; set;
        }
        public string EndDateStr
        {
            get; set;
        }

        public string CreateTimeStr
        {
            get; set;
        }

        /// <summary>
        /// 判断是否为父号
        /// </summary>
        public bool IsParentLive
        {
            get; set;
        }

        /// <summary>
        /// 是否客户范围
        /// </summary>
        public bool IsCustomerRange
        {
            get; set;
        }
        /// <summary>
        /// 微信小程序直播状态0 无状态 1 直播中 2未开始 3已结束 4禁播 5暂停
        /// </summary>
        public int WxLiveStatus
        {
            // Separate from State: its documented codes 0–5 differ from State's 1–3, and this
            // class maps neither onto the other.
            get; set;
        }
        /// <summary>
        /// 是否微信小程序直播
        /// </summary>
        public bool NoWxSmallLive
        {
            // Plain flag with no link to LivingStyle or WxRoomId in this class.
            get; set;
        }
    }
}
