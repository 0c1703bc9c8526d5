/*
 * Holds per-customer ordering terms for a manufacturer's product: whether it can be ordered, the
 * order price, the minimum and maximum order counts, a Release flag, an IsAllowPriceName flag and
 * the id of a price record. Properties are plain field accessors. Nothing here enforces that
 * MinOrderCount is at most MaxOrderCount or that the price is positive.
 */
using System;

namespace BraveRel.Model {
    [Serializable]
    public class Product_customer_mid_Wait{

        private long _id;

        private Guid _manufacturersid;

        private long _productid;

        private Guid _customerid;

        private bool _isorder;

        private Decimal _orderprice;

        /// <summary>
        /// The counts are Decimal rather than int, so a fractional quantity such as 2.5 can be
        /// stored. No rounding happens here.
        /// </summary>
        private Decimal _minordercount;

        private Decimal _maxordercount;

        private bool _release;

        private bool _isallowpricename;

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

        public Guid CustomerId{
            get{ return _customerid; }
            set{ _customerid = value; }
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

        /// <summary>
        /// A Guid link to a price record. Nothing here checks that the record exists.
        /// </summary>
        public Guid ProductPriceRecordId{
            get{ return _productpricerecordid; }
            set{ _productpricerecordid = value; }
        }
    }
}
