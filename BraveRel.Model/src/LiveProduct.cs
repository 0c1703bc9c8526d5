/*
 * Carries one row that ties a product (ProductId) and a unit (UnitId) to the record named by
 * LiveId. Next to those keys it holds display flags, an order index, a price, two decimal
 * quantities and a put-away time. Each long key has a read-only *Str twin that turns it into text
 * with ToString. The trailing auto-properties carry extra values, such as names and an image URL,
 * that no member here fills or checks. No member validates a value or relates one value to
 * another, so every rule about these numbers lives in the code that reads and writes them.
 */
namespace BraveRel.Model
{
    using System;
    
    /// <summary>
    /// [Serializable] lets runtime serialization copy every instance field, including those of the
    /// auto-implemented properties. The *Str properties hold no field of their own, so they are not
    /// part of that copy.
    /// </summary>
    [Serializable]
    public class LiveProduct
    {
        /// <summary>
        /// No constructor sets these fields. A new instance therefore has every long at 0, every
        /// bool false, _remark null and _putawaytime at DateTime.MinValue.
        /// </summary>
        private long _id;
        private long _liveid;
        private long _productid;
        private long _unitid;
        private bool _isupperwall;
        private bool _istop;
        private string _remark;
        private int _orderindex;
        /// <summary>
        /// IsPutaway and PutawayTime are set separately. Turning IsPutaway on does not stamp
        /// PutawayTime, which stays at DateTime.MinValue until it is assigned.
        /// </summary>
        private bool _isputaway;
        private decimal _liveprice;
        private decimal _livecount;
        /// <summary>
        /// LivePrice, LiveCount and MaxCount are decimal, so amounts keep exact base-10 digits. The
        /// setters accept zero, negatives, and a LiveCount above MaxCount alike.
        /// </summary>
        private decimal _maxcount;
        private DateTime _putawaytime;
        public long Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        
        /// <summary>
        /// Builds Id as text on every read with the current culture's number format. For example,
        /// Id 9007199254740993 reads as "9007199254740993", which a JSON reader that stores numbers
        /// as doubles could not keep exactly as a number.
        /// </summary>
        public string IdStr
        {
            get
            {
                return this.Id.ToString();
            }
        }
        
        public long LiveId
        {
            get
            {
                return this._liveid;
            }
            set
            {
                this._liveid = value;
            }
        }
        
        public string LiveIdStr
        {
            get
            {
                return this.LiveId.ToString();
            }
        }
        
        public long ProductId
        {
            get
            {
                return this._productid;
            }
            set
            {
                this._productid = value;
            }
        }
        
        public string ProductIdStr
        {
            get
            {
                return this.ProductId.ToString();
            }
        }
        
        public long UnitId
        {
            get
            {
                return this._unitid;
            }
            set
            {
                this._unitid = value;
            }
        }
        
        public string UnitIdStr
        {
            get
            {
                return this.UnitId.ToString();
            }
        }
        
        public bool IsUpperWall
        {
            get
            {
                return this._isupperwall;
            }
            set
            {
                this._isupperwall = value;
            }
        }
        
        public bool IsTop
        {
            get
            {
                return this._istop;
            }
            set
            {
                this._istop = value;
            }
        }
        
        public string Remark
        {
            get
            {
                return this._remark;
            }
            set
            {
                this._remark = value;
            }
        }
        
        /// <summary>
        /// OrderIndex has no range or uniqueness rule here, so two rows may share a value.
        /// </summary>
        public int OrderIndex
        {
            get
            {
                return this._orderindex;
            }
            set
            {
                this._orderindex = value;
            }
        }
        
        public bool IsPutaway
        {
            get
            {
                return this._isputaway;
            }
            set
            {
                this._isputaway = value;
            }
        }
        
        public decimal LivePrice
        {
            get
            {
                return this._liveprice;
            }
            set
            {
                this._liveprice = value;
            }
        }
        
        public decimal LiveCount
        {
            get
            {
                return this._livecount;
            }
            set
            {
                this._livecount = value;
            }
        }
        
        public decimal MaxCount
        {
            get
            {
                return this._maxcount;
            }
            set
            {
                this._maxcount = value;
            }
        }
        
        public DateTime PutawayTime
        {
            get
            {
                return this._putawaytime;
            }
            set
            {
                this._putawaytime = value;
            }
        }
        
        /// <summary>
        /// ProductName, and UnitName further down, are not looked up from ProductId or UnitId. They
        /// stay null until whoever loads the object assigns them.
        /// </summary>
        public string ProductName { get; set; }
        
        public string ImgName { get; set; }
        
        /// <summary>
        /// ProductCustomerId starts as Guid.Empty, which the class does not tell apart from a real
        /// id.
        /// </summary>
        public Guid ProductCustomerId { get; set; }
        
        /// <summary>
        /// ShowPrice and LivePrice are separate decimals, and neither is derived from the other.
        /// </summary>
        public decimal ShowPrice { get; set; }
        
        public string ProductImgUrl { get; set; }
        
        /// <summary>
        /// IsAllUnit is a flag of its own. Setting it leaves UnitId and UnitName as they were.
        /// </summary>
        public bool IsAllUnit { get; set; }
        
        public string UnitName { get; set; }
        
        /// <summary>
        /// Conversion is stored as given. Nothing here multiplies it into LiveCount or LivePrice,
        /// and a new instance reads 0.
        /// </summary>
        public decimal Conversion { get; set; }
    }
}
