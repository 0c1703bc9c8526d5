/*
 * Holds the full product view used for listing and detail pages. It covers core product fields
 * such as ids, codes, prices, shelf and home-page flags, category, unit, brand, label, and
 * promotion times and state. Customer-level, customer and area ids are kept as text, alongside
 * per-customer and per-level price lists, unit, label and brand lists, and images, specs, stock
 * and custom items. It also carries ordering limits, sharing data and presale data. Each property
 * stores its value in a field or auto-property; the only derived members are the Str properties,
 * which render a long id as text on each read. Most reference fields start as null, except
 * PromotionContent, ShareProductData and SharePriceName, which start filled, and IsOrder starts
 * true.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BraveRel.Model
{
    /// <summary>
    /// 商品主表视图
    /// </summary>
    [Serializable]
    public class View_Product
    {
        #region 字段定义


        /// <summary>
        /// Id is a string here, while CategoryId, UnitId, BrandId and LabelId are longs with text
        /// companions. The product id is therefore already text and has no Str twin.
        /// </summary>
        private string _id;
        private string _productcode;
        private string _barcode;
        /// <summary>
        /// Prices and stock quantities are decimals with no bounds check, so negative or zero
        /// values are stored as given.
        /// </summary>
        private decimal _marketprice;
        private decimal _costprice;
        private bool _isputaway;
        private string _name;
        private string _modelnum;
        private long _categoryid;
        /// <summary>
        /// MultipleCategoryId is a separate string from CategoryId. Nothing keeps the two in step
        /// or parses the string.
        /// </summary>
        private string _multipleCategoryId;
        private long _unitid;
        private long _brandid;
        private long _labelid;
        private string _keyword;
        private string _description;
        /// <summary>
        /// The DateTime fields have no initializer, so an unset CreateTime, BeginTime or EndTime
        /// holds DateTime.MinValue. Nothing checks that EndTime comes after BeginTime.
        /// </summary>
        private DateTime _createtime;
        private bool _ishomeshow;
        private DateTime _begintime;
        private DateTime _endtime;
        private string _promotionstate;
        /// <summary>
        /// LevelIds, CustomerIds and AttributionAreaIds each hold several ids in one string. This
        /// class neither splits nor validates them, and it stores the typed lists ProductLevel_mid
        /// and ProductCustomer_mid separately from them.
        /// </summary>
        private string _levelids;
        private string _customerids;
        private string _attributionareaids;
        private int _homeorderindex;
        private string _labelname;
        private string _unitname;
        private string _categoryname;
        private string _savename;            //统一的文件名
        /// <summary>
        /// Created here so that PromotionContent is non-null on a new object. Its setter still
        /// accepts null.
        /// </summary>
        private PromotionRuleAndContent _promotionContent = new PromotionRuleAndContent();//商品返回活动收不接受内容
        /// <summary>
        /// recordCount is an int while specCount is a string, so the spec count is held as text,
        /// not as a number.
        /// </summary>
        private int recordCount;//配件数量
        private string specCount;//规格数量
        private string _affiliationid;//采购来源渠道
        private int _orderindex; //sort
        private decimal _inventorycount;//商品查询库存
        private decimal _stockqty;//商品在库库存
        private string _cargoPeriodContent;     //商品库存批次过期内容
        private string speValue; //存规格值
        private string _stockCargoPeriodContent;     //库存中商品过期内容
        #endregion

        #region 字段属性定义
        /// <summary>
        /// ID
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 商品编号
        /// </summary>
        public string ProductCode
        {
            get { return _productcode; }
            set { _productcode = value; }
        }
        /// <summary>
        /// 条码
        /// </summary>
        public string Barcode
        {
            get { return _barcode; }
            set { _barcode = value; }
        }
        /// <summary>
        /// 市场价格
        /// </summary>
        public decimal MarketPrice
        {
            get { return _marketprice; }
            set { _marketprice = value; }
        }
        /// <summary>
        /// 成本价格
        /// </summary>
        public decimal CostPrice
        {
            get { return _costprice; }
            set { _costprice = value; }
        }
        /// <summary>
        /// 是否上架
        /// </summary>
        public bool IsPutaway
        {
            get { return _isputaway; }
            set { _isputaway = value; }
        }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// 型号
        /// </summary>
        public string ModelNum
        {
            get { return _modelnum; }
            set { _modelnum = value; }
        }
        /// <summary>
        /// 商品品类ID
        /// </summary>
        public long CategoryId
        {
            get { return _categoryid; }
            set { _categoryid = value; }
        }
        /// <summary>
        /// CategoryIdStr, UnitIdStr, BrandIdStr and LabelIdStr have no setter. Each returns its
        /// long via ToString on every read, so it always matches the number; for example,
        /// CategoryId 7 reads as "7".
        /// </summary>
        public string CategoryIdStr
        {
            get { return CategoryId.ToString(); }
        }
        public string MultipleCategoryId
        {
            get { return _multipleCategoryId; }
            set { _multipleCategoryId = value; }
        }
        /// <summary>
        /// 单位ID
        /// </summary>
        public long UnitId
        {
            get { return _unitid; }
            set { _unitid = value; }
        }
        public string UnitIdStr
        {
            get { return UnitId.ToString(); }
        }
        /// <summary>
        /// 品牌ID
        /// </summary>
        public long BrandId
        {
            get { return _brandid; }
            set { _brandid = value; }
        }
        public string BrandIdStr
        {
            get { return BrandId.ToString(); }
        }
        /// <summary>
        /// 商品标签ID
        /// </summary>
        public long LabelId
        {
            get { return _labelid; }
            set { _labelid = value; }
        }
        public string LabelIdStr
        {
            get { return LabelId.ToString(); }
        }
        /// <summary>
        /// 关键字
        /// </summary>
        public string Keyword
        {
            get { return _keyword; }
            set { _keyword = value; }
        }
        /// <summary>
        /// 描述
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        /// <summary>
        /// 是否商品是否首页显示
        /// </summary>
        public bool IsHomeShow
        {
            get { return _ishomeshow; }
            set { _ishomeshow = value; }
        }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime BeginTime
        {
            get { return _begintime; }
            set { _begintime = value; }
        }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }
        /// <summary>
        /// 促销状态
        /// </summary>
        public string PromotionState
        {
            get { return _promotionstate; }
            set { _promotionstate = value; }
        }
        /// <summary>
        /// 客户等级IDS
        /// </summary>
        public string LevelIds
        {
            get { return _levelids; }
            set { _levelids = value; }
        }
        /// <summary>
        /// 客户IDS
        /// </summary>
        public string CustomerIds
        {
            get { return _customerids; }
            set { _customerids = value; }
        }
        /// <summary>
        /// 归属地区ids
        /// </summary>
        public string AttributionAreaIds
        {
            get { return _attributionareaids; }
            set { _attributionareaids = value; }
        }
        /// <summary>
        /// 首页显示排序
        /// </summary>
        public int HomeOrderIndex
        {
            get { return _homeorderindex; }
            set { _homeorderindex = value; }
        }
        /// <summary>
        /// 标签名称
        /// </summary>
        public string LabelName
        {
            get { return _labelname; }
            set { _labelname = value; }
        }
        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName
        {
            get { return _unitname; }
            set { _unitname = value; }
        }
        /// <summary>
        /// 品类名称
        /// </summary>
        public string CategoryName
        {
            get { return _categoryname; }
            set { _categoryname = value; }
        }
        /// <summary>
        /// 统一商品名称
        /// </summary>
        public string SaveName
        {
            get { return _savename; }
            set { _savename = value; }
        }
        /// <summary>
        /// 促销名称
        /// </summary>
        public string PromotionName { get; set; }
        /// <summary>
        /// 采购来源渠道
        /// </summary>
        public string affiliationId
        {
            get { return _affiliationid; }
            set { _affiliationid = value; }
        }
        /// <summary>
        /// sort
        /// </summary>
        public int OrderIndex
        {
            get { return _orderindex; }
            set { _orderindex = value; }
        }
        /// <summary>
        /// 商品查询库存
        /// </summary>
        public decimal InventoryCount
        {
            get { return _inventorycount; }
            set { _inventorycount = value; }
        }
        /// <summary>
        /// 商品在库库存
        /// </summary>
        public decimal StockQty
        {
            get { return _stockqty; }
            set { _stockqty = value; }
        }
        /// <summary>
        /// 0:SPU定制,1:预售,2:一般
        /// </summary>
        public int SPUCustomType { get; set; }
        /// <summary>
        /// 商品库存批次过期内容
        /// </summary>
        public string CargoPeriodContent
        {
            get { return _cargoPeriodContent; }
            set { _cargoPeriodContent = value; }
        }
        /// <summary>
        /// 存规格值
        /// </summary>
        public string SpeValue
        {
            get { return speValue; }
            set { speValue = value; }
        }
        /// <summary>
        /// 库存中商品过期内容
        /// </summary>
        public string StockCargoPeriodContent
        {
            get { return _stockCargoPeriodContent; }
            set { _stockCargoPeriodContent = value; }
        }
        /// <summary>
        /// 商品图片
        /// </summary>
        private List<AttachmentData> productImgList;

        /// <summary>
        /// ProductImgList and the other list properties below start as null. Code that enumerates
        /// them must check for null or assign a list first.
        /// </summary>
        public List<AttachmentData> ProductImgList
        {
            get { return productImgList; }
            set { productImgList = value; }
        }
        /// <summary>
        /// _specNameList is public, so it can be read or replaced directly as well as through
        /// SpecNameList. Both reach the same list.
        /// </summary>
        public List<object> _specNameList;//规格名称集合

        public List<object> SpecNameList
        {
            get { return _specNameList; }
            set { _specNameList = value; }
        }
        private List<object> productSpecdateList;

        public List<object> ProductSpecdateList
        {
            get { return productSpecdateList; }
            set { productSpecdateList = value; }
        }
        /// <summary>
        /// StockInventoryList is typed as IList&lt;Stock&gt;, so any IList implementation,
        /// including an array, can be assigned.
        /// </summary>
        private IList<Stock> _stockInventoryList;

        public IList<Stock> StockInventoryList
        {
            get { return _stockInventoryList; }
            set { _stockInventoryList = value; }
        }
        private List<string> speName;

        public List<string> SpeName
        {
            get { return speName; }
            set { speName = value; }
        }
        private List<ProductCustomItemData> productCustomerItemDataList;

        public List<ProductCustomItemData> ProductCustomerItemDataList
        {
            get { return productCustomerItemDataList; }
            set { productCustomerItemDataList = value; }
        }
        /// <summary>
        /// SpecNameList, ProductSpecdateList and ProductSpecValueList are lists of object. Their
        /// elements are untyped, so readers must cast them.
        /// </summary>
        private List<Object> productSpecValueList;

        public List<Object> ProductSpecValueList
        {
            get { return productSpecValueList; }
            set { productSpecValueList = value; }
        }
        /// <summary>
        /// 商品促销正常接受活动内容
        /// </summary>
        public PromotionRuleAndContent PromotionContent
        {
            get { return _promotionContent; }
            set { _promotionContent = value; }
        }
        private string brandName;
        /// <summary>
        /// 品牌名字
        /// </summary>
        public string BrandName
        {
            get { return brandName; }
            set { brandName = value; }
        }
        /// <summary>
        /// MinOrderCount and MaxOrderCount are stored as given. Nothing checks that the minimum is
        /// not above the maximum, or that CartCount lies between them.
        /// </summary>
        private decimal _minOrderCount;

        public decimal MinOrderCount
        {
            get { return _minOrderCount; }
            set { _minOrderCount = value; }
        }
        private decimal _maxOrderCount;

        public decimal MaxOrderCount
        {
            get { return _maxOrderCount; }
            set { _maxOrderCount = value; }
        }
        /// <summary>
        /// Starts true, so a new product counts as orderable until something sets it to false. The
        /// per-customer and per-level IsOrder flags in View_ProductCustomerMid and
        /// View_ProductLevelMid start false instead.
        /// </summary>
        private bool _isOrder = true;

        public bool IsOrder
        {
            get { return _isOrder; }
            set { _isOrder = value; }
        }

        //配件数量
        public int RecordCount
        {
            get { return recordCount; }
            set { recordCount = value; }
        }
        //规格数量
        public string SpecCount
        {
            get { return specCount; }
            set { specCount = value; }
        }
        //供应商返回购买价
        private decimal orderPrice;

        /// <summary>
        /// OrderPrice is kept separately from MarketPrice, CostPrice and SharePrice, and no member
        /// chooses among them.
        /// </summary>
        public decimal OrderPrice
        {
            get { return orderPrice; }
            set { orderPrice = value; }
        }
        /// <summary>
        /// ProductCustomer_mid and ProductLevel_mid start as null. They hold entries of the
        /// View_ProductCustomerMid and View_ProductLevelMid types.
        /// </summary>
        private List<View_ProductCustomerMid> productCustomer_mid;

        public List<View_ProductCustomerMid> ProductCustomer_mid
        {
            get { return productCustomer_mid; }
            set { productCustomer_mid = value; }
        }
        private List<View_ProductLevelMid> productLevel_mid;

        public List<View_ProductLevelMid> ProductLevel_mid
        {
            get { return productLevel_mid; }
            set { productLevel_mid = value; }
        }

        private List<UnitData> productUnitList;

        public List<UnitData> ProductUnitList
        {
            get { return productUnitList; }
            set { productUnitList = value; }
        }
        private List<ProductLabelData> productLabelList;

        public List<ProductLabelData> ProductLabelList
        {
            get { return productLabelList; }
            set { productLabelList = value; }
        }
        private List<BrandData> productBrandList;

        public List<BrandData> ProductBrandList
        {
            get { return productBrandList; }
            set { productBrandList = value; }
        }
        /// <summary>
        /// 是否允许自定义价名
        /// </summary>
        private bool isAllowPriceName;

        /// <summary>
        /// IsAllowPriceName and PriceName are independent. A name can be stored while the flag is
        /// false, and nothing clears it.
        /// </summary>
        public bool IsAllowPriceName
        {
            get { return isAllowPriceName; }
            set { isAllowPriceName = value; }
        }
        private string priceName;

        public string PriceName
        {
            get { return priceName; }
            set { priceName = value; }
        }
        //文件数量
        private int _fileCount;

        public int FileCount
        {
            get { return _fileCount; }
            set { _fileCount = value; }
        }
        private string _activityId;

        /// <summary>
        /// 商品对应的活动
        /// </summary>
        public string ActivityId
        {
            get { return _activityId; }
            set { _activityId = value; }
        }

        private decimal _cartCount;

        public decimal CartCount
        {
            get { return _cartCount; }
            set { _cartCount = value; }
        }

        private bool _isCkSurpass;

        public bool IsCkSurpass
        {
            get { return _isCkSurpass; }
            set { _isCkSurpass = value; }
        }

        /// <summary>
        /// SalePressll stays null until it is set.
        /// </summary>
        private SalesPresell _SalePressll;

        public SalesPresell SalePressll
        {
            get { return _SalePressll; }
            set { _SalePressll = value; }
        }

        private string _SaleStateText;

        /// <summary>
        /// SaleSateText reads and writes _SaleStateText; a serializer that goes by property names
        /// uses the SaleSateText spelling.
        /// </summary>
        public string SaleSateText
        {
            get { return _SaleStateText; }
            set { _SaleStateText = value; }
        }

        /// <summary>
        /// _shareProductData is public and starts as a new ShareProductData, so ShareProductData is
        /// non-null on a new object. The field and the property share one instance.
        /// </summary>
        public ShareProductData _shareProductData = new ShareProductData();

        public ShareProductData ShareProductData
        {
            get { return _shareProductData; }
            set { _shareProductData = value; }
        }
        /// <summary>
        /// SharePrice and IsAllowSharePriceName have no initializers, so they start at 0 and false.
        /// SharePriceName, by contrast, starts as an empty string rather than null.
        /// </summary>
        private decimal _sharePrice;

        public decimal SharePrice
        {
            get { return _sharePrice; }
            set { _sharePrice = value; }
        }

        private bool _isAllowSharePriceName;

        public bool IsAllowSharePriceName
        {
            get { return _isAllowSharePriceName; }
            set { _isAllowSharePriceName = value; }
        }


        private string _sharePriceName = string.Empty;
        /// <summary>
        /// 分享价格名称
        /// </summary>
        public string SharePriceName
        {
            get { return _sharePriceName; }
            set { _sharePriceName = value; }
        }

        /// <summary>
        /// CustomerId has no initializer, so it starts as Guid.Empty.
        /// </summary>
        private Guid _customerId;
        /// <summary>
        /// 客户ID,
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerId; }
            set { _customerId = value; }
        }
        #endregion
    }

}
