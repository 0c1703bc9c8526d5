/*
 * Carries a supplier's product: pricing, shelf state, catalog links by numeric id, up to three
 * units with conversion rates, and match, notify and audit state. It also holds stock and
 * delivered quantities. Fields map one to one onto properties with no validation; the ...Str
 * properties render ids as text, and IsAllUnits combines the three unit flags. A second group of
 * auto-properties holds joined or display values, such as names, counts and brand-owner prices,
 * that nothing in the class computes, so whatever loads a product must fill them. Guids start
 * empty, dates at DateTime.MinValue and the attribute list as null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace BraveRel.Model
{
    /// <summary>
    /// 供应商商品
    /// </summary>
    [Serializable]
    public class SupplierProduct
    {
        private long _id;
        /// <summary>
        /// ManufacturersId names the brand company and CustomerId the supplier, both as Guid.
        /// AffiliationId points at the brand's product as a string rather than a long id.
        /// </summary>
        private Guid _manufacturersid;
        private string _affiliationid;
        /// <summary>
        /// String fields such as ProductCode, Barcode and Name have no initializer and start as
        /// null. Callers that concatenate or split them, for example splitting Barcode on commas,
        /// must handle null first.
        /// </summary>
        private string _productcode;
        private string _barcode;
        /// <summary>
        /// Prices, weight, conversion rates and all quantities are decimal, so stock can hold
        /// fractional values such as 2.5 and sums stay exact.
        /// </summary>
        private decimal _marketprice;
        private decimal _costprice;
        /// <summary>
        /// IsPutaway and Release are separate flags, so a product can be on the shelf while marked
        /// invalid, or the reverse; this class does not tie them together.
        /// </summary>
        private bool _isputaway;
        private string _name;
        private string _modelnum;
        /// <summary>
        /// Category, unit, brand, label, packing and template links are long ids. An unassigned one
        /// reads 0, and its ...Str form then gives "0".
        /// </summary>
        private long _categoryid;
        private long _unitid;
        private long _brandid;
        private long _labelid;
        /// <summary>
        /// Keyword and Keyword2 are two independent search texts; neither is built from Name or
        /// ProductCode here.
        /// </summary>
        private string _keyword;
        /// <summary>
        /// OrderIndex is an int with no range check, and how ties between equal values are ordered
        /// is left to whoever sorts.
        /// </summary>
        private int _orderindex;
        private string _description;
        private DateTime _createtime;
        private bool _release;
        /// <summary>
        /// ImgName and ImgHash are stored separately; nothing here recomputes the hash when the
        /// name changes.
        /// </summary>
        private string _imgname;
        private string _imghash;
        private bool _isunit;
        /// <summary>
        /// Each sales unit is a flag, a unit id and a conversion rate. The class does not require
        /// Unit1Id or Conversion1 to be set when IsUnit1 is true, nor the reverse.
        /// </summary>
        private bool _isunit1;
        private long _unit1id;
        private decimal _conversion1;
        private bool _isunit2;
        private long _unit2id;
        private decimal _conversion2;
        private long _packingid;
        private decimal _weight;
        /// <summary>
        /// IsMatch and IsOwn are plain flags stored independently of AffiliationId; the class does
        /// not set or clear them when that id changes.
        /// </summary>
        private bool _ismatch;
        private long _attributiontemplateid;
        private string _keyword2;
        private Guid _customerid;
        /// <summary>
        /// MultipleCategoryId and ShopCategoryId are free text, unlike the long CategoryId, so any
        /// list format inside them is up to the code that writes them.
        /// </summary>
        private string _multiplecategoryid;
        /// <summary>
        /// The notify fields record a state, a person, a time and a type as plain values; the int
        /// codes are not defined in this class.
        /// </summary>
        private int _notifystate;
        private string _notifier;
        private DateTime _notifytime;
        private int _notifytype;
        /// <summary>
        /// AuditState, Auditor, AuditTime and AuditRemark form one review record, but they are
        /// independent fields, so setting one does not stamp the others.
        /// </summary>
        private int _auditstate;
        private string _auditor;
        private DateTime _audittime;
        /// <summary>
        /// StockQty sits alongside the display members UnitCount and InventoryCount, which are
        /// separate auto-properties and are not synchronised with it.
        /// </summary>
        private decimal _stockqty;
        private bool _isown;
        private string _auditremark;
        private string _shopcategoryid;
        /// <summary>
        /// CommissionPercent accepts any decimal; no range is enforced here.
        /// </summary>
        private decimal _commissionpercent;
        /// <summary>
        /// The four Deliver quantities are stored side by side with StockQty and are not derived
        /// from it or from each other.
        /// </summary>
        private decimal _deliversaleqty;
        private decimal _deliverstockqty;
        /// <summary>
        /// DeliverVirtualSaleQty and DeliverSafeQty accept negative and fractional decimals alike;
        /// no lower bound is checked when they are set.
        /// </summary>
        private decimal _delivervirtualsaleqty;
        private decimal _deliversafeqty;
        
		
		/// <summary>
		/// 供应商商品Id
		/// </summary>
        public long Id
        {
            get {return _id;}
            set {_id = value;}
        }
		/// <summary>
		/// 供应商商品Id字符串
		/// </summary>
		public string IdStr
		{
		    // Recomputed from Id on each read with no setter, so it can never disagree with Id;
		    // for example, Id 5 gives "5".
		    get{ return this.Id.ToString(); }
		}
		/// <summary>
		/// 品牌商公司Id
		/// </summary>
        public Guid ManufacturersId
        {
            get {return _manufacturersid;}
            set {_manufacturersid = value;}
        }
		/// <summary>
		/// 品牌商商品Id
		/// </summary>
        public string AffiliationId
        {
            get {return _affiliationid;}
            set {_affiliationid = value;}
        }
		/// <summary>
		/// 商品编码
		/// </summary>
        public string ProductCode
        {
            get {return _productcode;}
            set {_productcode = value;}
        }
		/// <summary>
		/// 条形码多个以,分开
		/// </summary>
        public string Barcode
        {
            get {return _barcode;}
            set {_barcode = value;}
        }
		/// <summary>
		/// 市场价
		/// </summary>
        public decimal MarketPrice
        {
            get {return _marketprice;}
            set {_marketprice = value;}
        }
		/// <summary>
		/// 成本价
		/// </summary>
        public decimal CostPrice
        {
            get {return _costprice;}
            set {_costprice = value;}
        }
		/// <summary>
		/// 是否上架
		/// </summary>
        public bool IsPutaway
        {
            get {return _isputaway;}
            set {_isputaway = value;}
        }
		/// <summary>
		/// 商品名称
		/// </summary>
        public string Name
        {
            get {return _name;}
            set {_name = value;}
        }
		/// <summary>
		/// 型号
		/// </summary>
        public string ModelNum
        {
            get {return _modelnum;}
            set {_modelnum = value;}
        }
		/// <summary>
		/// 商品分类Id
		/// </summary>
        public long CategoryId
        {
            get {return _categoryid;}
            set {_categoryid = value;}
        }
		/// <summary>
		/// 商品分类Id字符串
		/// </summary>
		public string CategoryIdStr
		{
		    // Like the other ...Str members, this has no setter, so binding cannot change
		    // CategoryId through it; only CategoryId itself can be assigned.
		    get{ return this.CategoryId.ToString(); }
		}
		/// <summary>
		/// 库存单位Id
		/// </summary>
        public long UnitId
        {
            get {return _unitid;}
            set {_unitid = value;}
        }
		/// <summary>
		/// 库存单位Id字符串
		/// </summary>
		public string UnitIdStr
		{
		    get{ return this.UnitId.ToString(); }
		}
		/// <summary>
		/// 商品品牌Id
		/// </summary>
        public long BrandId
        {
            get {return _brandid;}
            set {_brandid = value;}
        }
		/// <summary>
		/// 商品品牌Id字符串
		/// </summary>
		public string BrandIdStr
		{
		    get{ return this.BrandId.ToString(); }
		}
		/// <summary>
		/// 商品标签Id
		/// </summary>
        public long LabelId
        {
            get {return _labelid;}
            set {_labelid = value;}
        }
		/// <summary>
		/// 商品标签Id字符串
		/// </summary>
		public string LabelIdStr
		{
		    get{ return this.LabelId.ToString(); }
		}
		/// <summary>
		/// 搜索关键字1
		/// </summary>
        public string Keyword
        {
            get {return _keyword;}
            set {_keyword = value;}
        }
		/// <summary>
		/// 排序
		/// </summary>
        public int OrderIndex
        {
            get {return _orderindex;}
            set {_orderindex = value;}
        }
		/// <summary>
		/// 商品描述信息
		/// </summary>
        public string Description
        {
            get {return _description;}
            set {_description = value;}
        }
		/// <summary>
		/// 创建时间
		/// </summary>
        public DateTime CreateTime
        {
            get {return _createtime;}
            set {_createtime = value;}
        }
		/// <summary>
		/// 是否有效
		/// </summary>
        public bool Release
        {
            get {return _release;}
            set {_release = value;}
        }
		/// <summary>
		/// 图片名
		/// </summary>
        public string ImgName
        {
            get {return _imgname;}
            set {_imgname = value;}
        }
		/// <summary>
		/// 图片md5
		/// </summary>
        public string ImgHash
        {
            get {return _imghash;}
            set {_imghash = value;}
        }
		/// <summary>
		/// 是否是标准单位
		/// </summary>
        public bool IsUnit
        {
            get {return _isunit;}
            set {_isunit = value;}
        }
		/// <summary>
		/// 是否是销售单位1
		/// </summary>
        public bool IsUnit1
        {
            get { return _isunit1; }
            set { _isunit1 = value; }
        }
		/// <summary>
		/// 销售单位1
		/// </summary>
        public long Unit1Id
        {
            get { return _unit1id; }
            set { _unit1id = value; }
        }
		/// <summary>
		/// 销售单位1字符串
		/// </summary>
		public string Unit1IdStr
		{
		    get{ return this.Unit1Id.ToString(); }
		}
		/// <summary>
		/// 转换率1
		/// </summary>
        public decimal Conversion1
        {
            get { return _conversion1; }
            set { _conversion1 = value; }
        }
		/// <summary>
		/// 是否是销售单位2
		/// </summary>
        public bool IsUnit2
        {
            get { return _isunit2; }
            set { _isunit2 = value; }
        }
		/// <summary>
		/// 销售单位2
		/// </summary>
        public long Unit2Id
        {
            get { return _unit2id; }
            set { _unit2id = value; }
        }
		/// <summary>
		/// 销售单位2字符串
		/// </summary>
		public string Unit2IdStr
		{
		    get{ return this.Unit2Id.ToString(); }
		}
		/// <summary>
		/// 转换率2
		/// </summary>
        public decimal Conversion2
        {
            get { return _conversion2; }
            set { _conversion2 = value; }
        }
		/// <summary>
		/// 包装
		/// </summary>
        public long PackingId
        {
            get { return _packingid; }
            set { _packingid = value; }
        }
		/// <summary>
		/// 包装字符串
		/// </summary>
		public string PackingIdStr
		{
		    get{ return this.PackingId.ToString(); }
		}
		/// <summary>
		/// 重量
		/// </summary>
        public decimal Weight
        {
            get { return _weight; }
            set { _weight = value; }
        }
		/// <summary>
		/// 是否匹配过品牌商品
		/// </summary>
        public bool IsMatch
        {
            get { return _ismatch; }
            set { _ismatch = value; }
        }
		/// <summary>
		/// 产品属性模板ID
		/// </summary>
        public long AttributionTemplateId
        {
            get { return _attributiontemplateid; }
            set { _attributiontemplateid = value; }
        }
		/// <summary>
		/// 产品属性模板ID字符串
		/// </summary>
		public string AttributionTemplateIdStr
		{
		    get{ return this.AttributionTemplateId.ToString(); }
		}
		/// <summary>
		/// 搜索关键字2
		/// </summary>
        public string Keyword2
        {
            get { return _keyword2; }
            set { _keyword2 = value; }
        }
		/// <summary>
		/// 供应商Id
		/// </summary>
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }
		/// <summary>
		/// 多分类ID
		/// </summary>
        public string MultipleCategoryId
        {
            get { return _multiplecategoryid; }
            set { _multiplecategoryid = value; }
        }

         /// <summary>
        /// Notify状态
        /// </summary>
        public int NotifyState
        {
            get { return _notifystate; }
            set { _notifystate = value; }
        }
        /// <summary>
        /// Notify人
        /// </summary>
        public string Notifier
        {
            get { return _notifier; }
            set { _notifier = value; }
        }
        /// <summary>
        /// Notify时间
        /// </summary>
        public DateTime NotifyTime
        {
            get { return _notifytime; }
            set { _notifytime = value; }
        }
        /// <summary>
        /// Notify类型
        /// </summary>
        public int NotifyType
        {
            get { return _notifytype; }
            set { _notifytype = value; }
        }
         /// <summary>
        /// 审核状态
        /// </summary>
        public int AuditState
        {
            get { return _auditstate; }
            set { _auditstate = value; }
        }
        /// <summary>
        /// 审核人
        /// </summary>
        public string Auditor
        {
            get { return _auditor; }
            set { _auditor = value; }
        }
        /// <summary>
        /// 审核时间
        /// </summary>
        public DateTime AuditTime
        {
            get { return _audittime; }
            set { _audittime = value; }
        }
        /// <summary>
        /// 库存数量
        /// </summary>
        public decimal StockQty
        {
            get { return _stockqty; }
            set { _stockqty = value; }
        }
        /// <summary>
        /// 是否自拥有
        /// </summary>
        public bool IsOwn
        {
            get { return _isown; }
            set { _isown = value; }
        }
         /// <summary>
        /// 审核备注
        /// </summary>
        public string AuditRemark
        {
            get { return _auditremark; }
            set { _auditremark = value; }
        }
        /// <summary>
        /// 商城分类
        /// </summary>
        public string ShopCategoryId
        {
            get { return _shopcategoryid; }
            set { _shopcategoryid = value; }
        }
        /// <summary>
        /// 佣金比例
        /// </summary>
        public decimal CommissionPercent
        {
            get { return _commissionpercent; }
            set { _commissionpercent = value; }
        }
        /// <summary>
        /// 已送销售数量
        /// </summary>
        public decimal DeliverSaleQty
        {
            get { return _deliversaleqty; }
            set { _deliversaleqty = value; }
        }
        /// <summary>
        /// 已送实际库存数量
        /// </summary>
        public decimal DeliverStockQty
        {
            get { return _deliverstockqty; }
            set { _deliverstockqty = value; }
        }
        /// <summary>
        /// 已送虚拟销售数
        /// </summary>
        public decimal DeliverVirtualSaleQty
        {
            get { return _delivervirtualsaleqty; }
            set { _delivervirtualsaleqty = value; }
        }
        /// <summary>
        /// 已送安全库存数
        /// </summary>
        public decimal DeliverSafeQty
        {
            get { return _deliversafeqty; }
            set { _deliversafeqty = value; }
        }

        /// <summary>
        /// 规格数
        /// </summary>
        public int SpecCount { get; set; }
        /// <summary>
        /// 规格名称
        /// </summary>
        public string SpecsName { get; set; }
        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }
        /// <summary>
        /// 标签名称
        /// </summary>
        public string LabelName { get; set; }
        /// <summary>
        /// 品牌名称
        /// </summary>
        public string BrandName { get; set; }
        /// <summary>
        /// 记录数
        /// </summary>
        public int RecordCount { get; set; }
        /// <summary>
        /// 属性：商品属性列表
        /// </summary>
        public List<ProductCustomItemData> ProductCustomerItemDataList { get; set; }
        /// <summary>
        /// 分类标签
        /// </summary>
        public string ProductLabel { get; set; }
        /// <summary>
        /// 商品参数
        /// </summary>
        public string SpecValue { get; set; }
        /// <summary>
        /// 品牌商分类名
        /// </summary>
        public string CategoryName { get; set; }

        /// <summary>
        /// 库存数
        /// </summary>
        public decimal UnitCount { get; set; }
        /// <summary>
        /// 销售单位1
        /// </summary>
        public string Unit1Name { get; set; }
        /// <summary>
        /// 销售单位2
        /// </summary>
        public string Unit2Name { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public bool IsAllUnits
        {
            // True when any of the three unit flags is set: IsUnit false, IsUnit1 false and
            // IsUnit2 true gives true. Only all three false gives false.
            get { return this.IsUnit || this.IsUnit1 || this.IsUnit2; }
        }

        /// <summary>
        /// 供应商是否存在该商品
        /// </summary>
        public int IsManuExist { get; set; }
        /// <summary>
        /// 供应商名称
        /// </summary>
        public string SupplierName { get; set; }
        /// <summary>
        /// 商品库存数
        /// </summary>
        public decimal InventoryCount { get; set; }
        /// <summary>
        /// 品牌商上下架状态
        /// </summary>
        public int ManuIsPutaway { get; set; }
        /// <summary>
        /// 品牌商商品市场价格
        /// </summary>
        public decimal ManuMarketPrice { get; set; }
        /// <summary>
        /// 品牌商商品成本价格
        /// </summary>
        public decimal ManuCostPrice { get; set; }
        /// <summary>
        /// 订单数
        /// </summary>
        public decimal OrderCount { get; set; }

        /// <summary>
        /// 价格设置方式类型
        /// </summary>
        public int MarketPriceCalType { get; set; }
        /// <summary>
        /// 对自营商品顾客价格的加价利润
        /// </summary>
        public decimal PriceProfit { get; set; }
        /// <summary>
        /// 对自营商品顾客价格的加价比率
        /// </summary>
        public decimal PriceMultiple { get; set; }
        
    }
}
