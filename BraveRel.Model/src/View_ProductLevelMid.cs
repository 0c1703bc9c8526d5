/*
 * Holds one customer-level pricing entry for a product. It carries its row id, the level id and
 * name, a discount ratio and a multiplier, ordering permission and limits, an order price,
 * price-name settings, a base-price flag and a distribution flag. Values are only stored; no
 * property combines DiscountRatio, Multiple and OrderPrice into a final price.
 */
namespace BraveRel.Model

{
    /// <summary>
    /// 商品客户等级价视图
    /// </summary>
    public class View_ProductLevelMid
    {

        #region 字段定义
        private string _id = string.Empty;
        private string _levelName = string.Empty;
        /// <summary>
        /// pLid is public and backs PLid, so it can be read or changed directly. Like _id and
        /// _levelName, it starts as an empty string.
        /// </summary>
        public string pLid = string.Empty;

        #endregion

        #region 字段属性定义
        /// <summary>
        /// 客户等级价格表ID
        /// </summary>
        public string PLid
        {
            get { return pLid; }
            set { pLid = value; }
        }

        /// <summary>
        /// 客户等级ID
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 客户等级名称
        /// </summary>
        public string LevelName
        {
            get { return _levelName; }
            set { _levelName = value; }
        }
        /// <summary>
        /// These fields have no initializers: the decimals start at 0, the bools at false, and
        /// _priceName at null.
        /// </summary>
        private decimal _discount;
        private decimal _multiple;
        private bool _isOrder;
        private decimal _orderPrice;
        private decimal _minOrderCount;
        private decimal _maxOrderCount;
        private bool _isAllowPriceName;
        private bool _isSystemPriceAllow;
        private string _priceName;
        /// <summary>
        /// 折扣
        /// </summary>
        public decimal DiscountRatio
        {
            get
            {
                return _discount;
            }

            set
            {
                _discount = value;
            }
        }
        /// <summary>
        /// 乘子
        /// </summary>
        public decimal Multiple
        {
            get { return _multiple; }
            set { _multiple = value; }
        }
        /// <summary>
        /// 是否可订
        /// </summary>
        public bool IsOrder
        {
            get { return _isOrder; }
            set { _isOrder = value; }
        }
        /// <summary>
        /// 订单价
        /// </summary>
        public decimal OrderPrice
        {
            get { return _orderPrice; }
            set { _orderPrice = value; }
        }
        /// <summary>
        /// 最小订单量
        /// </summary>
        public decimal MinOrderCount
        {
            get { return _minOrderCount; }
            set { _minOrderCount = value; }
        }
        /// <summary>
        /// 最大订单量
        /// </summary>
        public decimal MaxOrderCount
        {
            // No check keeps MinOrderCount at or below MaxOrderCount.
            get { return _maxOrderCount; }
            set { _maxOrderCount = value; }
        }
        /// <summary>
        /// 是否允许自定义价名
        /// </summary>
        public bool IsAllowPriceName
        {
            get { return _isAllowPriceName; }
            set { _isAllowPriceName = value; }
        }
        /// <summary>
        /// 价名
        /// </summary>
        public string PriceName
        {
            get { return _priceName; }
            set { _priceName = value; }
        }
        /// <summary>
        /// 是否采用基础(固定)价
        /// </summary>
        public bool IsSystemPriceAllow
        {
            get { return _isSystemPriceAllow; }
            set { _isSystemPriceAllow = value; }
        }
        /// <summary>
        /// 是否开启分销
        /// </summary>
        public bool IsDistribution { get; set; }

        #endregion

        #region 构造
        /// <summary>
        /// The parameterless constructor has an empty body, so a new object holds only the field
        /// initializer values listed above.
        /// </summary>
        public View_ProductLevelMid()
        { }
        #endregion
    }
}
