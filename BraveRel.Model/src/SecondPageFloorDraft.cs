/*
 * Mirrors the SecondPageFloor record field for field and adds a Color string that SecondPageFloor
 * lacks. The three name-image properties in the second region match the ones SecondPageFloor
 * carries. There is no list of detail entries and no HTML string. Values move only through plain
 * properties over private fields. When a draft is copied into a SecondPageFloor, Color has no
 * place to go.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class SecondPageFloorDraft
    {
        #region Model
        private long _id;
        private Guid _manufacturersid;
        private int _floorclass;
        private string _floorname;
        private string _floornameimg;
        private bool _isshowfloorname;
        private string _alignment;
        private bool _isshowfloor;
        private int _templateid;
        private string _imgurl;
        private string _linkurl;
        /// <summary>
        /// Only this draft type keeps a color at floor level; SecondPageFloor has no matching
        /// property.
        /// </summary>
        private string _color;
        private int _applyto;
        private int _sortnumber;
        private DateTime _createtime;
        private int _displaynum;
        private int _type;
        private long _activityid;
        public long Id { get { return _id; } set { _id = value; } }
        public string IdStr { get { return Id.ToString(); } }
        public Guid ManufacturersId { get { return _manufacturersid; } set { _manufacturersid = value; } }
        public int FloorClass { get { return _floorclass; } set { _floorclass = value; } }
        public string FloorName { get { return _floorname; } set { _floorname = value; } }
        public string FloorNameImg { get { return _floornameimg; } set { _floornameimg = value; } }
        public bool IsShowFloorName { get { return _isshowfloorname; } set { _isshowfloorname = value; } }
        public string Alignment { get { return _alignment; } set { _alignment = value; } }
        public bool IsShowFloor { get { return _isshowfloor; } set { _isshowfloor = value; } }
        public int TemplateId { get { return _templateid; } set { _templateid = value; } }
        public string ImgUrl { get { return _imgurl; } set { _imgurl = value; } }
        public string LinkUrl { get { return _linkurl; } set { _linkurl = value; } }
        public string Color { get { return _color; } set { _color = value; } }
        /// <summary>
        /// ApplyTo, TemplateId, Type and FloorClass are plain ints, and no range is set on them
        /// here.
        /// </summary>
        public int ApplyTo { get { return _applyto; } set { _applyto = value; } }
        public int SortNumber { get { return _sortnumber; } set { _sortnumber = value; } }
        public DateTime CreateTime { get { return _createtime; } set { _createtime = value; } }
        public int DisplayNum { get { return _displaynum; } set { _displaynum = value; } }
        public int Type { get { return _type; } set { _type = value; } }
        public long ActivityId { get { return _activityid; } set { _activityid = value; } }
        /// <summary>
        /// Text form of ActivityId built on each read; it has no setter, so it cannot differ from
        /// ActivityId.
        /// </summary>
        public string ActivityIdStr { get { return ActivityId.ToString(); } }
        #endregion Model

        #region 自定义操作
        public string FloorNameImgKey { get; set; }
        public string FloorNameImgUrl { get; set; }
        public string FloorNameImgOldName { get; set; }
        #endregion
    }
}
