/*
 * Holds one second-page activity record. It has a title and short title, begin and end times, a
 * state, creation and update times, a release flag, a color, background images and agency
 * settings. Each setting sits in a private field behind a get/set property. The second region adds
 * image keys, URLs, original names and QR code addresses, which have no field in the Model region
 * and are set from outside. No value is checked, so EndTime can be earlier than BeginTime.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// Marks the type for runtime serialization, which writes the private fields, including the
    /// hidden fields behind the auto-properties in the second region.
    /// </summary>
    [Serializable]
    public class SecondPageActivity
    {
        #region Model
        private long _id;
        private Guid _manufacturersid;
        private string _title;
        private string _shorttile;
        private DateTime _begintime;
        private DateTime _endtime;
        private int _state;
        private DateTime _createtime;
        private DateTime _updatetime;
        private bool _release;
        private string _color;
        private string _sharebgimg;
        private string _pagebgimg;
        private bool _isacross;
        /// <summary>
        /// Stored as an int, unlike the bool flags IsAcross and Release, and the class sets no
        /// range on it.
        /// </summary>
        private int _isagencyopen;
        private string _agencyids;
        private string _customerscope;
        public long Id { get { return _id; } set { _id = value; } }
        /// <summary>
        /// Read-only text form of Id, rebuilt on each read, so it can never drift from Id; for Id
        /// 1024 it returns "1024".
        /// </summary>
        public string IdStr { get { return Id.ToString(); } }
        public Guid ManufacturersId { get { return _manufacturersid; } set { _manufacturersid = value; } }
        public string Title { get { return _title; } set { _title = value; } }
        public string ShortTile { get { return _shorttile; } set { _shorttile = value; } }
        public DateTime BeginTime { get { return _begintime; } set { _begintime = value; } }
        public DateTime EndTime { get { return _endtime; } set { _endtime = value; } }
        public int State { get { return _state; } set { _state = value; } }
        public DateTime CreateTime { get { return _createtime; } set { _createtime = value; } }
        public DateTime UpdateTime { get { return _updatetime; } set { _updatetime = value; } }
        public bool Release { get { return _release; } set { _release = value; } }
        public string Color { get { return _color; } set { _color = value; } }
        public string ShareBgImg { get { return _sharebgimg; } set { _sharebgimg = value; } }
        public string PageBgImg { get { return _pagebgimg; } set { _pagebgimg = value; } }
        public bool IsAcross { get { return _isacross; } set { _isacross = value; } }
        public int IsAgencyOpen { get { return _isagencyopen; } set { _isagencyopen = value; } }
        public string AgencyIds { get { return _agencyids; } set { _agencyids = value; } }
        public string CustomerScope { get { return _customerscope; } set { _customerscope = value; } }
        #endregion Model

        #region 自定义操作
        public string ShareQRCodeUrl { get; set; }
        public string ShareBgImgKey { get; set; }
        public string ShareBgImgUrl { get; set; }
        public string ShareBgImgOldName { get; set; }
        public string PageBgImgKey { get; set; }
        public string PageBgImgUrl { get; set; }
        public string PageBgImgOldName { get; set; }
        public string SmallQRCodeUrl { get; set; }
        public string SmallQRCodeName { get; set; }
        #endregion
    }
}
