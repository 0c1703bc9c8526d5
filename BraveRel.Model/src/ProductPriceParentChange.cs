/*
 * Records a price change for one customer and product: old and new Decimal prices, a numeric type,
 * an IsUpdate flag, the creation time and the creator. Properties only read or write their fields.
 */
using System;

namespace BraveRel.Model {
    [Serializable]
    public class ProductPriceParentChange{

        private Guid _id;

        private Guid _customerid;

        private long _productid;

        private int _type;

        private Decimal _oldprice;

        private Decimal _newprice;

        private bool _isupdate;

        private DateTime _createtime;

        private string _creater;

        public Guid Id{
            get{ return _id; }
            set{ _id = value; }
        }

        public Guid CustomerId{
            get{ return _customerid; }
            set{ _customerid = value; }
        }

        public long ProductId{
            get{ return _productid; }
            set{ _productid = value; }
        }

        /// <summary>
        /// Text of ProductId, built fresh on every read and read-only, so it always follows
        /// ProductId.
        /// </summary>
        public string ProductIdStr {
            get{ return ProductId.ToString(); }
        }

        public int Type{
            get{ return _type; }
            set{ _type = value; }
        }

        public Decimal OldPrice{
            get{ return _oldprice; }
            set{ _oldprice = value; }
        }

        public Decimal NewPrice{
            get{ return _newprice; }
            set{ _newprice = value; }
        }

        /// <summary>
        /// A plain flag that starts false. It does not track whether OldPrice and NewPrice differ,
        /// because nothing here sets it from them.
        /// </summary>
        public bool IsUpdate{
            get{ return _isupdate; }
            set{ _isupdate = value; }
        }

        public DateTime CreateTime{
            get{ return _createtime; }
            set{ _createtime = value; }
        }

        public string Creater{
            get{ return _creater; }
            set{ _creater = value; }
        }
    }
}
