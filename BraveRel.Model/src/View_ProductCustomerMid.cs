/*
 * Holds one per-customer ordering entry for a product. It records the customer's id, name and
 * level, whether the customer may order, the order price, minimum and maximum counts, and
 * price-name settings. It also has a flag for the base price and a distribution-channel flag. Each
 * property reads and writes its own field or is an auto-property, and none of them checks its
 * value.
 */
using System;

namespace BraveRel.Model
{
    public class View_ProductCustomerMid
    {
        /// <summary>
        /// The text fields start as empty strings and CustomerId as Guid.Empty. _priceName has no
        /// initializer, so unlike the other strings it starts as null.
        /// </summary>
        private Guid _customerId = Guid.Empty;
        private string _customerName = string.Empty;
        private string _levelName = string.Empty;
        private string id = string.Empty;
        /// <summary>
        /// IsOrder starts false, so a new entry is not orderable until it is set.
        /// View_Product.IsOrder starts true instead.
        /// </summary>
        private bool _isOrder;
        private decimal _orderPrice;
        /// <summary>
        /// Nothing checks that MinOrderCount does not exceed MaxOrderCount, or that OrderPrice is
        /// positive.
        /// </summary>
        private decimal _minOrderCount;
        private decimal _maxOrderCount;
        private bool _isAllowPriceName;
        private string _priceName;
        private bool _isSystemPriceAllow;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public Guid CustomerId
        {
            get { return _customerId; }
            set { _customerId = value; }
        }

        public string CustomerName
        {
            get { return _customerName; }
            set { _customerName = value; }
        }

        public string LevelName
        {
            get { return _levelName; }
            set { _levelName = value; }
        }

        public bool IsOrder
        {
            get { return _isOrder; }
            set { _isOrder = value; }
        }

        public decimal OrderPrice
        {
            get { return _orderPrice; }
            set { _orderPrice = value; }
        }

        public decimal MinOrderCount
        {
            get { return _minOrderCount; }
            set { _minOrderCount = value; }
        }

        public decimal MaxOrderCount
        {
            get { return _maxOrderCount; }
            set { _maxOrderCount = value; }
        }

        public bool IsAllowPriceName
        {
            get { return _isAllowPriceName; }
            set { _isAllowPriceName = value; }
        }

        public string PriceName
        {
            get { return _priceName; }
            set { _priceName = value; }
        }

        public bool IsSystemPriceAllow
        {
            get { return _isSystemPriceAllow; }
            set { _isSystemPriceAllow = value; }
        }

        /// <summary>
        /// 是否是分销渠道
        /// </summary>
        public bool IsQuarazoCustomer { get; set; }
    }
}
