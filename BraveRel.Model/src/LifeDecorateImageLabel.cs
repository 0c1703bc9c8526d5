/*
 * Places one product label on a decoration image. It records the decoration, the image and the
 * product it points to, an X/Y position, a text position code and a sort order. Every member is
 * either a plain get/set value or an id rendered as text. No range check applies to the
 * coordinates, and the three ids are not checked against each other.
 */
using System;


namespace BraveRel.Model
{
    /// <summary>
    /// LifeDecorateImageLabel
    /// </summary>	
    [Serializable]
    public class LifeDecorateImageLabel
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
        public string IdStr
        {
            get
            {
                return Id.ToString();
            }
        }
        /// <summary>
        /// Held alongside DecorateImageId, so a label can be matched to a decoration without going
        /// through its image; both values are stored, neither is derived.
        /// </summary>
        private long _decorateid;
        /// <summary>
        /// 装修ID
        /// </summary>
        public long DecorateId
        {
            set { _decorateid = value; }
            get { return _decorateid; }
        }

        public string DecorateIdStr
        {
            get
            {
                return DecorateId.ToString();
            }
        }

        private long _decorateimageid;
        /// <summary>
        /// 装修图片ID
        /// </summary>
        public long DecorateImageId
        {
            set { _decorateimageid = value; }
            get { return _decorateimageid; }
        }
        public string DecorateImageIdStr
        {
            get
            {
                return DecorateImageId.ToString();
            }
        }
        private long _productid;
        /// <summary>
        /// 商品ID
        /// </summary>
        public long ProductId
        {
            set { _productid = value; }
            get { return _productid; }
        }
        public string ProductIdStr
        {
            get
            {
                return ProductId.ToString();
            }
        }
        /// <summary>
        /// Decimal coordinate paired with LabelY; any value, including a negative one, is stored as
        /// given.
        /// </summary>
        private decimal _labelx;
        public decimal LabelX
        {
            set { _labelx = value; }
            get { return _labelx; }
        }
        private decimal _labely;
        public decimal LabelY
        {
            set { _labely = value; }
            get { return _labely; }
        }
        /// <summary>
        /// Any int is stored, and the positions the values stand for are not defined in this class.
        /// </summary>
        private int _textposition;
        public int TextPosition
        {
            set { _textposition = value; }
            get { return _textposition; }
        }
        private int _orderindex;
        public int OrderIndex
        {
            set { _orderindex = value; }
            get { return _orderindex; }
        }
        #endregion Model

        public string LabelText
        {
            get; set;
        }

        public bool IsNew {get;set;}
    }
}
