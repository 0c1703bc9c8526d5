/*
 * Holds per-product stock figures as a serializable object: three decimal limits (Lower, Upper and
 * Safe), the decimals StockQty and PurchaseIntransitQty, and a group of Safe* values (an int type,
 * an int day count, a decimal weight and a time). Each property gets or sets its own private
 * field, and ProductIdStr is recomputed from ProductId on every read. No setter checks a value or
 * relates it to another. Nothing here computes Safe from SafeType, SafeLatestDay or SafeWeight, or
 * keeps Lower below Upper.
 */
namespace BraveRel.Model
{
    using System;

    [Serializable]
    public class StockSetting
    {
        private Guid _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        private long _productid;
        /// <summary>
        /// Lower, Upper and Safe all start at 0, so on an object where they were never set, an
        /// unset limit and a limit of 0 look the same.
        /// </summary>
        private decimal _lower;
        private decimal _upper;
        private decimal _safe;
        /// <summary>
        /// The three DateTime fields hold DateTime.MinValue until set; on an object where
        /// SafeCalTime was never filled, it reads as MinValue.
        /// </summary>
        private DateTime _createtime;
        private DateTime _updatetime;
        private string _remark;
        private string _creater;
        private string _modifier;
        private int _type;
        private bool _release;
        private decimal _stockqty;
        private decimal _purchaseIntransitQty;
        private int _safetype;
        private int _safelatestday;
        private decimal _safeweight;
        private DateTime _safecaltime;

        public Guid Id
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

        public Guid ManufacturersId
        {
            get
            {
                return this._manufacturersid;
            }
            set
            {
                this._manufacturersid = value;
            }
        }

        public Guid CustomerId
        {
            get
            {
                return this._customerid;
            }
            set
            {
                this._customerid = value;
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

        /// <summary>
        /// Read-only and rebuilt from ProductId with long.ToString each time; ProductId
        /// 9007199254740993 keeps every digit, which a double would round to 9007199254740992.
        /// </summary>
        public string ProductIdStr
        {
            get
            {
                return this.ProductId.ToString();
            }
        }

        /// <summary>
        /// The setters store values as given: Lower 50 with Upper 20 is accepted, because nothing
        /// compares the two.
        /// </summary>
        public decimal Lower
        {
            get
            {
                return this._lower;
            }
            set
            {
                this._lower = value;
            }
        }

        public decimal Upper
        {
            get
            {
                return this._upper;
            }
            set
            {
                this._upper = value;
            }
        }

        public decimal Safe
        {
            get
            {
                return this._safe;
            }
            set
            {
                this._safe = value;
            }
        }

        public DateTime CreateTime
        {
            get
            {
                return this._createtime;
            }
            set
            {
                this._createtime = value;
            }
        }

        public DateTime UpdateTime
        {
            get
            {
                return this._updatetime;
            }
            set
            {
                this._updatetime = value;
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

        public string Creater
        {
            get
            {
                return this._creater;
            }
            set
            {
                this._creater = value;
            }
        }

        public string Modifier
        {
            get
            {
                return this._modifier;
            }
            set
            {
                this._modifier = value;
            }
        }

        public int Type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        public bool Release
        {
            get
            {
                return this._release;
            }
            set
            {
                this._release = value;
            }
        }

        public decimal StockQty
        {
            get
            {
                return this._stockqty;
            }
            set
            {
                this._stockqty = value;
            }
        }

        /// <summary>
        /// PurchaseIntransitQty is stored apart from StockQty, and nothing here adds them. A
        /// combined figure, such as 30 plus 20 giving 50, must be summed by the caller.
        /// </summary>
        public decimal PurchaseIntransitQty
        {
            get
            {
                return this._purchaseIntransitQty;
            }
            set
            {
                this._purchaseIntransitQty = value;
            }
        }

        public int SafeType
        {
            get
            {
                return this._safetype;
            }
            set
            {
                this._safetype = value;
            }
        }

        /// <summary>
        /// SafeLatestDay and SafeWeight are only stored; this type uses neither in any computation.
        /// </summary>
        public int SafeLatestDay
        {
            get
            {
                return this._safelatestday;
            }
            set
            {
                this._safelatestday = value;
            }
        }

        public decimal SafeWeight
        {
            get
            {
                return this._safeweight;
            }
            set
            {
                this._safeweight = value;
            }
        }

        public DateTime SafeCalTime
        {
            get
            {
                return this._safecaltime;
            }
            set
            {
                this._safecaltime = value;
            }
        }
    }
}
