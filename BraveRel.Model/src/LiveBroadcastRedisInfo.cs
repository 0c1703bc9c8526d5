/*
 * Carries the state of one live broadcast: owner and staff ids, titles and images, scheduled begin
 * and end, comment and coupon switches, a numeric state, two counters, accumulated live and stop
 * lengths, and the times of the last start, stop and stream push. Every member except IdStr is a
 * plain get/set pair over a private field, so the class keeps no consistency between them, for
 * example between BeginDate and EndDate. Unassigned DateTime fields read as DateTime.MinValue, and
 * unassigned counters read as zero.
 */
using System;

namespace BraveRel.Model
{
    public class LiveBroadcastRedisInfo
    {
        private long _id;
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Rebuilt from Id on every read and has no setter, so a deserializer has nothing to assign
        /// to it; only Id restores it.
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        private Guid _manufacturersid;
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

		private string _title;
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

		private string _shorttile;
        public string ShortTile
        {
            get { return _shorttile; }
            set { _shorttile = value; }
        }

		private bool _ismainaccountlive;
        public bool IsMainAccountLive
        {
            get { return _ismainaccountlive; }
            set { _ismainaccountlive = value; }
        }

		private Guid _staffid;
        public Guid StaffId
        {
            get { return _staffid; }
            set { _staffid = value; }
        }

		private DateTime _begindate;
        public DateTime BeginDate
        {
            get { return _begindate; }
            set { _begindate = value; }
        }

		private DateTime _enddate;
        public DateTime EndDate
        {
            get { return _enddate; }
            set { _enddate = value; }
        }

		private string _coverimg;
        public string CoverImg
        {
            get { return _coverimg; }
            set { _coverimg = value; }
        }

		private string _shareposterimg;
        public string SharePosterImg
        {
            get { return _shareposterimg; }
            set { _shareposterimg = value; }
        }

		/// <summary>
		/// IsComment and IsCoupon are stored as given and both start false.
		/// </summary>
		private bool _iscomment;
        public bool IsComment
        {
            get { return _iscomment; }
            set { _iscomment = value; }
        }

		private bool _iscoupon;
        public bool IsCoupon
        {
            get { return _iscoupon; }
            set { _iscoupon = value; }
        }

		private int _state;
        public int State
        {
            get { return _state; }
            set { _state = value; }
        }

		private int _fictitiousnumber;
        public int FictitiousNumber
        {
            get { return _fictitiousnumber; }
            set { _fictitiousnumber = value; }
        }

		private int _fabulousnumber;
        public int FabulousNumber
        {
            get { return _fabulousnumber; }
            set { _fabulousnumber = value; }
        }



		private DateTime _createtime;
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

		private bool _release;
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

		/// <summary>
		/// LiveLengthTime and StopLengthTime are ints with no unit declared here. Nothing in this
		/// class sums them or compares them with BeginDate and EndDate.
		/// </summary>
		private int _livelengthtime;
        public int LiveLengthTime
        {
            get { return _livelengthtime; }
            set { _livelengthtime = value; }
        }

		private int _stoplengthtime;
        public int StopLengthTime
        {
            get { return _stoplengthtime; }
            set { _stoplengthtime = value; }
        }

		/// <summary>
		/// LastStopDate, LastStartDate and LastPushFlowDate are non-nullable, so a stop, start or
		/// push that never happened reads as DateTime.MinValue rather than null.
		/// </summary>
		private DateTime _laststopdate;
        public DateTime LastStopDate
        {
            get { return _laststopdate; }
            set { _laststopdate = value; }
        }

		private int _liveflow;
        public int LiveFlow
        {
            get { return _liveflow; }
            set { _liveflow = value; }
        }

		private DateTime _laststartdate;
        public DateTime LastStartDate
        {
            get { return _laststartdate; }
            set { _laststartdate = value; }
        }

		private DateTime _lastpushflowdate;
        public DateTime LastPushFlowDate
        {
            get { return _lastpushflowdate; }
            set { _lastpushflowdate = value; }
        }

		private bool _isexpiredshow;
        public bool IsExpiredShow
        {
            get { return _isexpiredshow; }
            set { _isexpiredshow = value; }
        }
        
    }
}
