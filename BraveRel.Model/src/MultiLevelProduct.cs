/*
 * Holds one customer's settings for a product: the ManuProductId and a separate ProductId, the
 * CustomerId, a decimal InventoryCount and three prices, a display flag and order, a state code,
 * an order index and listing flags. Each property is a plain field-backed get/set except the
 * auto-property ProductId and the three *Str properties, which render Id, ManuProductId and
 * CustomerId as text on each read. No property checks its value, so negative stock or prices and
 * Guid.Empty customers are stored as given.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class MultiLevelProduct
    {
        private Int64 _id;
        private Int64 _manuproductid;
        private Guid _customerid;
        /// <summary>
        /// Stock and prices are decimal, so a sum such as 0.1 + 0.2 comes out exactly 0.3 instead
        /// of a binary approximation.
        /// </summary>
        private Decimal _inventorycount;
        private Decimal _marketprice;
        private Decimal _costprice;
        private bool _ishomeshow;
        private Int32 _homeorderindex;
        private bool _release;
        /// <summary>
        /// _state is a bare integer, and this class has no mapping for it.
        /// </summary>
        private Int32 _state;
        private Int32 _orderindex;
        private bool _isputaway;
        private bool _issurpasssale;
        /// <summary>
        /// _isautosoldout, _issurpasssale and _isputaway are independent of each other; nothing
        /// here changes them when _inventorycount reaches 0.
        /// </summary>
        private bool _isautosoldout;
        private Decimal _orderprice;

        public Int64 Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        /// <summary>
        /// Text form of Id, rebuilt on each read; it has no setter, so it cannot drift from Id.
        /// </summary>
        public string IdStr { get { return Id.ToString(); } }
        public Int64 ManuProductId
        {
            get
            {
                return _manuproductid;
            }
            set
            {
                _manuproductid = value;
            }
        }

        public string ManuProductIdStr { get { return ManuProductId.ToString(); } }

        /// <summary>
        /// ProductId is not derived from ManuProductId; setting one leaves the other unchanged.
        /// </summary>
        public Int64 ProductId { get; set; }

        public Guid CustomerId
        {
            get
            {
                return _customerid;
            }
            set
            {
                _customerid = value;
            }
        }

        /// <summary>
        /// Guid.ToString() uses the default hyphenated form of 32 hex digits in groups of
        /// 8-4-4-4-12.
        /// </summary>
        public string CustomerIdStr { get { return CustomerId.ToString(); } }

        public Decimal InventoryCount
        {
            get
            {
                return _inventorycount;
            }
            set
            {
                _inventorycount = value;
            }
        }

        public Decimal MarketPrice
        {
            get
            {
                return _marketprice;
            }
            set
            {
                _marketprice = value;
            }
        }

        public Decimal CostPrice
        {
            get
            {
                return _costprice;
            }
            set
            {
                _costprice = value;
            }
        }

        public bool IsHomeShow
        {
            get
            {
                return _ishomeshow;
            }
            set
            {
                _ishomeshow = value;
            }
        }

        public Int32 HomeOrderIndex
        {
            get
            {
                return _homeorderindex;
            }
            set
            {
                _homeorderindex = value;
            }
        }

        public bool Release
        {
            get
            {
                return _release;
            }
            set
            {
                _release = value;
            }
        }

        public Int32 State
        {
            get
            {
                return _state;
            }
            set
            {
                _state = value;
            }
        }

        public Int32 OrderIndex
        {
            get
            {
                return _orderindex;
            }
            set
            {
                _orderindex = value;
            }
        }

        public bool IsPutaway
        {
            get
            {
                return _isputaway;
            }
            set
            {
                _isputaway = value;
            }
        }

        public bool IsSurpassSale
        {
            get
            {
                return _issurpasssale;
            }
            set
            {
                _issurpasssale = value;
            }
        }

        public bool IsAutoSoldout
        {
            get
            {
                return _isautosoldout;
            }
            set
            {
                _isautosoldout = value;
            }
        }

        /// <summary>
        /// OrderPrice is stored alongside MarketPrice and CostPrice, and none of the three is
        /// computed from another.
        /// </summary>
        public Decimal OrderPrice
        {
            get
            {
                return _orderprice;
            }
            set
            {
                _orderprice = value;
            }
        }
    }
}
