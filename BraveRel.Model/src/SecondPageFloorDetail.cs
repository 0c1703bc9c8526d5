/*
 * Represents one entry inside a floor, tied to a floor through FloorId. It has an item id, image,
 * link, sort order, type, flag, caption text and a Guid key. The second region adds values carried
 * alongside the entry: the floor's class and name, a FloorModel reference, and product, promotion
 * and coupon ids with matching model objects. This class fills none of them itself.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class SecondPageFloorDetail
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
        private Guid _AffidataId;
        public long Id { get { return _id; } set { _id = value; } }
        public string IdStr { get { return Id.ToString(); } }
        public long FloorId { get { return _floorid; } set { _floorid = value; } }
        public string FloorIdStr { get { return FloorId.ToString(); } }
        public string ItemId { get { return _itemid; } set { _itemid = value; } }
        public string ImgUrl { get { return _imgurl; } set { _imgurl = value; } }
        public string LinkUrl { get { return _linkurl; } set { _linkurl = value; } }
        public int SortNumber { get { return _sortnumber; } set { _sortnumber = value; } }
        public int Type { get { return _type; } set { _type = value; } }
        public int Flag { get { return _flag; } set { _flag = value; } }
        public string ImgText { get { return _imgtext; } set { _imgtext = value; } }
        public Guid AffidataId { get { return _AffidataId; } set { _AffidataId = value; } }

        #endregion Model

        #region 自定义操作
        /// <summary>
        /// Returns ItemId unchanged because it is already a string, so a null ItemId yields null.
        /// The Str properties built from longs never return null.
        /// </summary>
        public string ItemIdStr { get { return ItemId; } }

        public int FloorClass { get; set; }
        public string FloorName { get; set; }

        public SecondPageFloor FloorModel { get; set; }

        public long ProductId { get; set; }
        /// <summary>
        /// Text form of ProductId; for 5 it gives "5".
        /// </summary>
        public string ProductIdStr { get { return ProductId.ToString(); } }
        public ProductData ProductModel { get; set; }

        public Guid PromotionMainId { get; set; }
        public PromotionMainData PromotionMainModel { get; set; }

        public bool IsNoLinkProduct { get; set; }
        public long RelationId { get; set; }
        public string ImgLink { get; set; }
        public Coupon CouponModel { get; set; }
        public long CouponId { get; set; }
        public int CouponType { get; set; }
        #endregion
    }
}
