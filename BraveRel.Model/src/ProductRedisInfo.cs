/*
 * Puts one product into a single wide record, grouped by regions: catalogue fields, unit and
 * packing levels, prices and order limits, stock figures, presale settings, supplier data and
 * live-room links. Most members are plain stored values. The computed ones derive text, flags or
 * percentages from stored fields on each read: the *IdStr twins, the presale time formats and
 * timestamp, SoldPercent and its integer form, IsAllUnits and CustomTypeShow. Nothing is cached,
 * so a computed value always reflects the fields stored at that moment.
 */
using System;

namespace BraveRel.Model
{
    public class ProductRedisInfo
    {
        private long _id;
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Each *IdStr property without a setter is recomputed from its long counterpart on every
        /// read. It cannot drift from that id and holds no value of its own to deserialize into.
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        private Guid _manufacturersid;
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        /// <summary>
        /// AffiliationId is text, unlike the numeric and Guid ids around it, and no parsing is
        /// applied to it.
        /// </summary>
        private string _affiliationid;
        public string AffiliationId
        {
            get { return _affiliationid; }
            set { _affiliationid = value; }
        }



        private string _productcode;
        public string ProductCode
        {
            get { return _productcode; }
            set { _productcode = value; }
        }

        private string _barcode;
        public string Barcode
        {
            get { return _barcode; }
            set { _barcode = value; }
        }

        /// <summary>
        /// MarketPrice and CostPrice are decimals with no range check; zero and negative values are
        /// stored as given.
        /// </summary>
        private decimal _marketprice;
        public decimal MarketPrice
        {
            get { return _marketprice; }
            set { _marketprice = value; }
        }

        private decimal _costprice;
        public decimal CostPrice
        {
            get { return _costprice; }
            set { _costprice = value; }
        }

        private bool _isputaway;
        public bool IsPutaway
        {
            get { return _isputaway; }
            set { _isputaway = value; }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// ModelNum, MultipleCategoryId and PriceLableName start as empty strings, so on an
        /// unfilled instance they read "" rather than null. The other settable string members start
        /// as null.
        /// </summary>
        private string _modelnum = string.Empty;
        public string ModelNum
        {
            get { return _modelnum; }
            set { _modelnum = value; }
        }

        private long _categoryid;
        public long CategoryId
        {
            get { return _categoryid; }
            set { _categoryid = value; }
        }

        public string CategoryIdStr
        {
            get { return CategoryId.ToString(); }
        }

        private long _unitid;
        public long UnitId
        {
            get { return _unitid; }
            set { _unitid = value; }
        }

        public string UnitIdStr
        {
            get { return UnitId.ToString(); }
        }

        private long _brandid;
        public long BrandId
        {
            get { return _brandid; }
            set { _brandid = value; }
        }

        public string BrandIdStr
        {
            get { return BrandId.ToString(); }
        }

        private long _labelid;
        public long LabelId
        {
            get { return _labelid; }
            set { _labelid = value; }
        }

        public string LabelIdStr
        {
            get { return LabelId.ToString(); }
        }


        private string _keyword;
        public string Keyword
        {
            get { return _keyword; }
            set { _keyword = value; }
        }

        private int _orderindex;
        public int OrderIndex
        {
            get { return _orderindex; }
            set { _orderindex = value; }
        }

        private bool _release;
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

        private string _imgname;
        public string ImgName
        {
            get { return _imgname; }
            set { _imgname = value; }
        }

        /// <summary>
        /// IsUnit, IsUnit1 and IsUnit2 are the three unit flags. Levels 1 and 2 pair their flag
        /// with a unit id and a conversion factor (Unit1Id/Conversion1, Unit2Id/Conversion2).
        /// IsAllUnits reads all three flags.
        /// </summary>
        private bool _isunit;
        public bool IsUnit
        {
            get { return _isunit; }
            set { _isunit = value; }
        }

        private bool _isunit1;
        public bool IsUnit1
        {
            get { return _isunit1; }
            set { _isunit1 = value; }
        }

        private long _unit1id;
        public long Unit1Id
        {
            get { return _unit1id; }
            set { _unit1id = value; }
        }

        public string Unit1IdStr
        {
            get { return Unit1Id.ToString(); }
        }

        private decimal _conversion1;
        public decimal Conversion1
        {
            get { return _conversion1; }
            set { _conversion1 = value; }
        }

        private bool _isunit2;
        public bool IsUnit2
        {
            get { return _isunit2; }
            set { _isunit2 = value; }
        }

        private long _unit2id;
        public long Unit2Id
        {
            get { return _unit2id; }
            set { _unit2id = value; }
        }

        public string Unit2IdStr
        {
            get { return Unit2Id.ToString(); }
        }

        private decimal _conversion2;
        public decimal Conversion2
        {
            get { return _conversion2; }
            set { _conversion2 = value; }
        }

        /// <summary>
        /// Conversion starts at decimal.One, while Conversion1 and Conversion2 start at zero. An
        /// untouched instance therefore has a factor of 1 here, which leaves a quantity unchanged
        /// when multiplied and is a nonzero divisor.
        /// </summary>
        private decimal _conversion = decimal.One;
        public decimal Conversion
        {
            get { return _conversion; }
            set { _conversion = value; }
        }

        private long _packingid;
        public long PackingId
        {
            get { return _packingid; }
            set { _packingid = value; }
        }

        public string PackingIdStr
        {
            get { return PackingId.ToString(); }
        }


        private decimal _weight;
        public decimal Weight
        {
            get { return _weight; }
            set { _weight = value; }
        }

        private string _keyword2;
        public string Keyword2
        {
            get { return _keyword2; }
            set { _keyword2 = value; }
        }


        /// <summary>
        /// CustomerId, ProductCustomerId and SupplierId are three separate Guid fields, and none is
        /// derived from another.
        /// </summary>
        private Guid _customerid;
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }

        private string _multiplecategoryid = string.Empty;

        public string MultipleCategoryId
        {
            get { return _multiplecategoryid; }
            set { _multiplecategoryid = value; }
        }

        private Guid _supplierid;
        public Guid SupplierId
        {
            get { return _supplierid; }
            set { _supplierid = value; }
        }

        /// <summary>
        /// CustomType is this product's own value; CustomTypeShow reads SPUCustomType, not this
        /// field.
        /// </summary>
        private int _customtype;
        public int CustomType
        {
            get { return _customtype; }
            set { _customtype = value; }
        }

        /// <summary>
        /// ProductId is stored apart from Id and is not copied from it. ProductIdStr follows
        /// ProductId, and IdStr follows Id.
        /// </summary>
        public long ProductId { get; set; }

        public string ProductIdStr
        {
            get { return this.ProductId.ToString(); }
        }

        /// <summary>
        /// 是否显示市场价
        /// </summary>
        public bool IsShowMarkPrice { get; set; }

        /// <summary>
        /// 预售状态文本
        /// </summary>
        public string PresellStateText { get; set; }

        #region CustomerMallAppProductList79使用

        /// <summary>
        /// 销售区域是否全选
        /// </summary>
        public bool IsAllSaleCustomer { get; set; }

        /// <summary>
        /// Formats PresellEndTime with the "f" pattern, long date plus short time, so the text
        /// depends on the current thread culture.
        /// </summary>
        public string PresellEndTimeTxt
        {
            get { return this.PresellEndTime.ToString("f"); }
        }

        /// <summary>
        /// 在购物车中的数量
        /// </summary>
        public decimal CartCount { get; set; }

        /// <summary>
        /// 满赠规则
        /// </summary>
        public int PromotionRule { get; set; }

        /// <summary>
        /// 满赠规则名称
        /// </summary>
        public string PromotionName { get; set; }

        /// <summary>
        /// 规格数量
        /// </summary>
        public decimal SpecCount { get; set; }

        /// <summary>
        /// 规格模式
        /// </summary>
        public string SpecsName { get; set; }

        /// <summary>
        /// 商品最小起订量
        /// </summary>
        public decimal MinOrderCount { get; set; }

        /// <summary>
        /// 商品最大起订量
        /// </summary>
        public decimal MaxOrderCount { get; set; }

		/// <summary>
		/// 是否赋予订货
		/// </summary>
		public bool IsOrder { get; set; }

        /// <summary>
        /// 订货价(兼容旧数据)
        /// </summary>
        public decimal OrderPrice { get; set; }

        /// <summary>
        /// 划线价格（仅仅用于订单改价时候显示如果不显示OrderPrice，OrderPrice就和PriceName 一样的价格）
        /// </summary>
        public decimal OldOrderPrice { get; set; }

        /// <summary>
        /// 改价时候的价格
        /// </summary>
        public decimal UpdateOrderPrice { get; set; }

        /// <summary>
        /// 修改过后的价格
        /// </summary>
        public decimal NewOrderPrice { get; set; }

        /// <summary>
        /// 价格群是否开启供管理员检查是否需要改价显示价格
        /// </summary>
        public bool IsAllowPriceName { get; set; }

        /// <summary>
        /// 联盟商家订货价是否允许修改
        /// </summary>
        public bool AffidataIsAllowPriceName { get; set; }

        /// <summary>
        /// 运期内容
        /// </summary>
        public string CargoPeriodContent { get; set; }

        /// <summary>
        /// 促销活动
        /// </summary>
        public string ActivityId { get; set; }

        /// <summary>
        /// 打表的运期内容
        /// </summary>
        public string StockCargoPeriodContent { get; set; }


        /// <summary>
        /// 计量名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 分类名称
        /// </summary>
        public string LabelName { get; set; }

        /// <summary>
        /// 品牌名称
        /// </summary>
        public string BrandName { get; set; }

        /// <summary>
        /// 总数量
        /// </summary>
        public int RecordCount { get; set; }
        #endregion

        /// <summary>
        /// 整理订单时候显示分类
        /// </summary>
        public string ProductLabel { get; set; }

        /// <summary>
        /// 选择规格的值,格式:值1|值2|值3
        /// </summary>
        public string SpeValue { get; set; }
        /// <summary>
        /// 分类名称
        /// </summary>
        public string CategoryName { get; set; }

        //商品库存数量
        public decimal InventoryCount { get; set; }
        //存估量
        public decimal OldInventoryCount { get; set; }

        /// <summary>
        /// InventoryContent and StockContent are stored text beside the numeric InventoryCount and
        /// StockQty, and no member here derives one from the other.
        /// </summary>
        public string InventoryContent { get; set; }


        //placeCount库位可用库存
        public decimal StockQty { get; set; }
        //库存估量
        public decimal OldStockQty { get; set; }

        public string StockContent { get; set; }

        /// <summary>
        /// 计量单位数量
        /// </summary>
        public decimal Count { get; set; }
        /// <summary>
        /// 订货单位数量
        /// </summary>
        public decimal UnitCount { get; set; }
        /// <summary>
        /// 价格名称,由web.config的价格群指定
        /// </summary>
        public string PriceName { get; set; }

        /// <summary>
        /// 包装单位名称
        /// </summary>
        public string Unit1Name { get; set; }

        /// <summary>
        /// 大包装单位名称
        /// </summary>
        public string Unit2Name { get; set; }

        /// <summary>
        /// 是否有包装单位
        /// </summary>
        public bool IsAllUnits
        {
            // One set flag is enough: IsUnit false, IsUnit1 false and IsUnit2 true give true, and
            // only all three false gives false.
            get { return this.IsUnit || this.IsUnit1 || this.IsUnit2; }
        }
        #region CustomerMallPresellProductsList79使用

        #endregion

        #region SalesPresell
        /// <summary>
        /// 预售商品编号
        /// </summary>
        public long SalesPresellId { get; set; }
        /// <summary>
        /// Unlike PresellIdStr, this is a stored string with a setter and is not derived from
        /// SalesPresellId, so the two can differ unless both are assigned.
        /// </summary>
        public string SalesPresellIdStr { get; set; }

        /// <summary>
        /// 预售商品的最小起订量
        /// </summary>
        public decimal PresellMinOrderCount { get; set; }

        /// <summary>
        /// 预售商品的最大起订量
        /// </summary>
        public decimal PresellMaxOrderCount { get; set; }

        /// <summary>
        /// 预售商品的总量
        /// </summary>
        public decimal PresellTotalNumber { get; set; }

        /// <summary>
        /// 预售商品的销售数量
        /// </summary>
        public decimal PresellSoldQty { get; set; }

        /// <summary>
        /// 预售商品的当前客户已售数量
        /// </summary>
        public decimal PresellCustomerSoldQty { get; set; }

        /// <summary>
        /// 预售商品的发货时间
        /// </summary>
        public DateTime ShipmentsStartTime { get; set; }
        #endregion

        #region ProductPresell
        public long PresellId { get; set; }

        public string PresellIdStr
        {
            get { return PresellId.ToString(); }
        }

        /// <summary>
        /// PresellEndTime and PresellStartTime start as DateTime.MinValue. The Txt, Str and Stamp
        /// members format whatever is stored, so an unset time is formatted as DateTime.MinValue.
        /// </summary>
        public DateTime PresellEndTime { get; set; }

        public DateTime PresellStartTime { get; set; }

        /// <summary>
        /// Uses the same culture-dependent "f" pattern as PresellEndTimeTxt. PresellStartTimeStr
        /// instead uses the custom MM.dd HH:mm layout: two-digit month and day, 24-hour hours and
        /// minutes, and no year.
        /// </summary>
        public string PresellStartTimeTxt
        {
            get { return this.PresellStartTime.ToString("f"); }
        }

        /// <summary>
        /// 预售商品开始时间
        /// </summary>
        public string PresellStartTimeStr
        {
            get { return this.PresellStartTime.ToString("MM.dd HH:mm"); }
        }

        /// <summary>
        /// 预售商品开始时间时间戳
        /// </summary>
        public string PresellStartTimeStamp
        {
            get
            {
                // new DateTime(1970, 1, 1) has Unspecified kind, which ToLocalTime treats as UTC,
                // so dtStart is the Unix epoch expressed in local time. Subtracting it from
                // PresellStartTime, read as local time, gives the seconds since the epoch.
                DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                // The cast truncates fractional seconds before scaling, so the result is whole
                // seconds times 1000. For example, 90.7 seconds after the epoch gives 90 and then
                // "90000". An unset PresellStartTime gives a large negative value.
                long lTime = (long)((this.PresellStartTime - dtStart).TotalSeconds) * 1000;
                return lTime.ToString();
            }
        }

        /// <summary>
        /// PresellStartTimeText and PresellEndTimeText are strings set from outside. Unlike the
        /// Txt, Str and Stamp members, they are independent of PresellStartTime and PresellEndTime.
        /// </summary>
        private string _PresellStartTimeText;
        public string PresellStartTimeText
        {
            get { return _PresellStartTimeText; }
            set { _PresellStartTimeText = value; }
        }

        private string _PresellEndTimeText;
        public string PresellEndTimeText
        {
            get { return _PresellEndTimeText; }
            set { _PresellEndTimeText = value; }
        }


        /// <summary>
        /// PresellPrice, PresellUnitId and PresellConversion are separate from OrderPrice, UnitId
        /// and Conversion, and no member here falls back from one set to the other.
        /// </summary>
        public decimal PresellPrice { get; set; }

        public string PresellUnitName { get; set; }

        public long PresellUnitId { get; set; }

        public decimal PresellConversion { get; set; }

        /// <summary>
        /// SoldPercent reads PresellVirtualQty and TotalNumber only. PresellSoldQty and
        /// PresellTotalNumber in the SalesPresell region are separate fields it does not use.
        /// </summary>
        public decimal PresellVirtualQty { get; set; }

        public decimal TotalNumber { get; set; }

        /// <summary>
        /// PresellState and PresellType are bare ints that no member of this class reads.
        /// </summary>
        public int PresellState { get; set; }

        public int PresellType { get; set; }

        public string PressllTitle { get; set; }

        /// <summary>
        /// Checked in order. A non-positive virtual quantity gives 0, even when TotalNumber is 0.
        /// Next, a non-positive TotalNumber or a virtual quantity at or past it gives 100.
        /// Otherwise the result is the ratio: 30 of 120 gives 25. The result always lies between 0
        /// and 100.
        /// </summary>
        public decimal SoldPercent
        {
            get
            {
                if (PresellVirtualQty <= 0)
                    return 0;
                if (TotalNumber <= 0 || PresellVirtualQty >= TotalNumber)
                    return 100;
                return PresellVirtualQty / TotalNumber * 100;
            }
        }

        /// <summary>
        /// Rounds up at or below 99 and down above it. A small share such as 0.2 shows as 1, 99.6
        /// shows as 99, 25 stays 25, and 100 appears only when SoldPercent is exactly 100.
        /// </summary>
        public int SoldPercentInteger
        {
            get
            {
                if (SoldPercent > 99) return (int)Math.Floor(SoldPercent);
                else return (int)Math.Ceiling(SoldPercent);
            }
        }

        #endregion

        #region ProductLow
        public Guid ProductCustomerId { get; set; }

        public string ProductCustomerName { get; set; }

        public string ImgNameUrl { get; set; }

        /// <summary>
        /// 商品对应供货商名
        /// </summary>
        public string SupplierName { get; set; }
        /// <summary>
        /// 供货商的库存 （权限判断）
        /// </summary>
        public decimal SupplierStockQty { get; set; }
        /// <summary>
        /// 采购商订货总数
        /// </summary>
        public decimal ProductOrderCountSum { get; set; }

        /// <summary>
        /// 是否是供货商自己
        /// </summary>
        public bool IsSupplierOwn { get; set; }
        /// <summary>
        /// 转单数量用的
        /// </summary>
        public decimal FactQty { get; set; }           

        /// <summary>
        /// 父商品的customType
        /// </summary>
        public int SPUCustomType { get; set; }

        /// <summary>
        /// Returns an empty string only when SPUCustomType is 1, and the literal "hidden" for every
        /// other value, including the default 0.
        /// </summary>
        public string CustomTypeShow
        {
            get
            {
                if (SPUCustomType == 1)
                    return "";
                return "hidden";
            }
        }

        #endregion

        #region LiveProduct

        /// <summary>
        /// 直播间编号
        /// </summary>
        public long LiveId { get; set; }
        /// <summary>
        /// Holds a LiveProduct reference next to LiveId; the two are separate properties, and
        /// neither is filled from the other here.
        /// </summary>
        public LiveProduct LiveProduct { get; set; }

        /// <summary>
        /// 警讯商品计量
        /// </summary>
        public long LiveUnitId { get; set; }

        /// <summary>
        /// 是否置顶
        /// </summary>
        public bool IsTop { get; set; }
        #endregion


        #region manubugui
        /// <summary>
        /// SD广播会修改商品信
        /// </summary>
        public string ProductImgUrl { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// 订货数量
        /// </summary>
        public decimal OrderCount { get; set; }
        /// <summary>
        /// 权限类型1 商品 2 lable
        /// </summary>
        public int PermissionType { get; set; }
        /// <summary>
        /// 权限类型为产品时  此时对应的itemId
        /// </summary>
        public long PermissionItemId { get; set; }

        private string _priceLableName = string.Empty;
        public string PriceLableName
        {
            get { return _priceLableName; }
            set { _priceLableName = value; }
        }
    }

    #endregion
}
