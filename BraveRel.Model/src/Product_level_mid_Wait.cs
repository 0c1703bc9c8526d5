/*
 * Holds per-level ordering terms for a manufacturer's product: an orderable flag, the order price,
 * the minimum and maximum order counts, a Release flag, two price-name flags and a price record
 * id. It has the same shape as Product_customer_mid_Wait, but it keys on a long LevelId, which has
 * a read-only text twin, and it adds CustomAllowPriceName. Accessors do no checking, so the counts
 * are stored as given.
 */
using System;

namespace BraveRel.Model {
    [Serializable]
    public class Product_level_mid_Wait{

        private long _id;

        private Guid _manufacturersid;

        private long _productid;

        private long _levelid;

        private bool _isorder;

        private Decimal _orderprice;

        /// <summary>
        /// Decimal counts allow fractional quantities. A reversed pair, such as a minimum of 10 and
        /// a maximum of 5, is accepted unchanged.
        /// </summary>
        private Decimal _minordercount;

        private Decimal _maxordercount;

        private bool _release;

        private bool _isallowpricename;

        /// <summary>
        /// A separate bool from IsAllowPriceName. The two are stored independently, and nothing
        /// here makes one override the other.
        /// </summary>
        private bool _customallowpricename;

        private Guid _productpricerecordid;

        public long Id{
            get{ return _id; }
            set{ _id = value; }
        }

        public string IdStr {
            get{ return Id.ToString(); }
        }

        public Guid ManufacturersId{
            get{ return _manufacturersid; }
            set{ _manufacturersid = value; }
        }

        public long ProductId{
            get{ return _productid; }
            set{ _productid = value; }
        }

        public string ProductIdStr {
            get{ return ProductId.ToString(); }
        }

        public long LevelId{
            get{ return _levelid; }
            set{ _levelid = value; }
        }

        public string LevelIdStr {
            get{ return LevelId.ToString(); }
        }

        public bool IsOrder{
            get{ return _isorder; }
            set{ _isorder = value; }
        }

        public Decimal OrderPrice{
            get{ return _orderprice; }
            set{ _orderprice = value; }
        }

        public Decimal MinOrderCount{
            get{ return _minordercount; }
            set{ _minordercount = value; }
        }

        public Decimal MaxOrderCount{
            get{ return _maxordercount; }
            set{ _maxordercount = value; }
        }

        public bool Release{
            get{ return _release; }
            set{ _release = value; }
        }

        public bool IsAllowPriceName{
            get{ return _isallowpricename; }
            set{ _isallowpricename = value; }
        }

        public bool CustomAllowPriceName{
            get{ return _customallowpricename; }
            set{ _customallowpricename = value; }
        }

        public Guid ProductPriceRecordId{
            get{ return _productpricerecordid; }
            set{ _productpricerecordid = value; }
        }
    }
}
