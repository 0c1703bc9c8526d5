/*
 * Holds the same item fields as SecondPageFloorDetail: floor id, item id, image, link, sort order,
 * type, flag and caption text. It lacks that class's Guid key and its carried model properties.
 * Each property maps straight to its private field with no checks.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class SecondPageFloorDetailDraft
    {
        #region Model
        private long _id;
        private long _floorid;
        private string _itemid;
        private string _imgurl;
        private string _linkurl;
        private int _sortnumber;
        private int _type;
        private int _flag;
        private string _imgtext;
        public long Id { get { return _id; } set { _id = value; } }
        public string IdStr { get { return Id.ToString(); } }
        public long FloorId { get { return _floorid; } set { _floorid = value; } }
        /// <summary>
        /// Text form of FloorId, rebuilt on every read; for 7 it gives "7".
        /// </summary>
        public string FloorIdStr { get { return FloorId.ToString(); } }
        public string ItemId { get { return _itemid; } set { _itemid = value; } }
        public string ImgUrl { get { return _imgurl; } set { _imgurl = value; } }
        public string LinkUrl { get { return _linkurl; } set { _linkurl = value; } }
        public int SortNumber { get { return _sortnumber; } set { _sortnumber = value; } }
        public int Type { get { return _type; } set { _type = value; } }
        public int Flag { get { return _flag; } set { _flag = value; } }
        public string ImgText { get { return _imgtext; } set { _imgtext = value; } }

        #endregion Model
    }
}
