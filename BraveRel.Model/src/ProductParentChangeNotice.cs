/*
 * Holds a notice that a product's market and cost prices changed, keeping each old price next to
 * the new one, with a numeric type, an IsRead flag and a creation time. Both ids are Guids. The
 * prices are Decimal, so each old and new pair compares exactly with no rounding drift.
 */
using System;

namespace BraveRel.Model {
    [Serializable]
    public class ProductParentChangeNotice{

        private Guid _id;

        private Guid _affidataid;

        private int _type;

        private long _productid;

        private Decimal _oldmarketprice;

        private Decimal _marketprice;

        private Decimal _oldcostprice;

        private Decimal _costprice;

        private bool _isread;

        private DateTime _createtime;

        public Guid Id{
            get{ return _id; }
            set{ _id = value; }
        }

        /// <summary>
        /// Backed by _affidataid, the name that field-based serialization uses, while
        /// property-based serializers write QuarazoDataId.
        /// </summary>
        public Guid QuarazoDataId{
            get{ return _affidataid; }
            set{ _affidataid = value; }
        }

        public int Type{
            get{ return _type; }
            set{ _type = value; }
        }

        public long ProductId{
            get{ return _productid; }
            set{ _productid = value; }
        }

        public string ProductIdStr {
            get{ return ProductId.ToString(); }
        }

        public Decimal OldMarketPrice{
            get{ return _oldmarketprice; }
            set{ _oldmarketprice = value; }
        }

        public Decimal MarketPrice{
            get{ return _marketprice; }
            set{ _marketprice = value; }
        }

        public Decimal OldCostPrice{
            get{ return _oldcostprice; }
            set{ _oldcostprice = value; }
        }

        public Decimal CostPrice{
            get{ return _costprice; }
            set{ _costprice = value; }
        }

        /// <summary>
        /// Starts false on a new object, and it becomes true only when a caller sets it.
        /// </summary>
        public bool IsRead{
            get{ return _isread; }
            set{ _isread = value; }
        }

        public DateTime CreateTime{
            get{ return _createtime; }
            set{ _createtime = value; }
        }
    }
}
