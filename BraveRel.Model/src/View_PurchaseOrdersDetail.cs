/*
 * Represents one purchase-order line combined with its product, unit, category, supplier and
 * order-header data, plus quantities, prices and totals for stock-in and unit conversion. Nearly
 * every member is a stored value behind plain accessors; the only logic is in the read-only Str
 * properties, which turn a long identifier into its decimal text on each read. No property derives
 * another, so quantities, conversions and money stay consistent only if the filling code sets them
 * together. Unlike the promotion models, strings here start null and DateTime fields start at
 * DateTime.MinValue.
 */
using System;
using System.Xml.Serialization;

namespace BraveRel.Model
{
    /// <summary>
    /// 采购单详细实体
    /// </summary>
    [Serializable]
    public class View_PurchaseOrdersDetail
    {
        #region Model

        /// <summary>
        /// No field has an initializer, so strings start null, Guids Guid.Empty, DateTimes
        /// DateTime.MinValue, bools false and numbers 0. Because the type is marked [Serializable],
        /// runtime binary serialization copies these fields directly, including those behind the
        /// auto-properties; the computed Str properties have no field and add nothing to that form.
        /// </summary>
        private Guid _id;
        private long _poid;
        private long _productid;
        /// <summary>
        /// Qty, Price and OrderMoney are independent fields: setting Qty to 3 and Price to 5 leaves
        /// OrderMoney at whatever it held, 0 on a new instance.
        /// </summary>
        private decimal _qty;
        private decimal _price;
        private decimal _ordermoney;
        private string _remark;
        private string _productcode;
        private string _name;
        private string _ProductOnlyName;
        private string _modelnum;
        private string _imgname;
        /// <summary>
        /// Three flag/id/name groups follow (IsUnit, IsUnit1, IsUnit2); no flag is checked against
        /// its id or name, so a false flag can sit beside a filled id.
        /// </summary>
        private bool _isunit;
        private long _unitid;
        private string _unitname;
        private bool _isunit1;
        private long _unit1id;
        private string _unit1name;
        private bool _isunit2;
        private long _unit2id;
        private string _unit2name;
        private decimal _conversion1;
        private decimal _conversion2;
        private long _categoryid;
        private string _categoryname;
        private decimal _marketprice;
        private decimal _costprice;
        private long _orderno;
        private long _orderunitid;
        private string _orderunitname;
        private string _UnitNameM;
        private Guid _manufacturersid;
        private Guid _customerid;
        private Guid _supplierid;
        /// <summary>
        /// Header-level values such as PONo, PODate, Buyer and Creater sit on the line object
        /// itself; changing them here affects only this instance.
        /// </summary>
        private string _pono;
        private DateTime _podate;
        private string _buyer;
        private string _creater;
        private DateTime _createtime;
        private bool _release;
        /// <summary>
        /// OrderState (text) and OrderStateValue (int) are set independently, so the text is not
        /// derived from the number and the two can disagree.
        /// </summary>
        private string _orderstate;
        private int _orderstatevalue;
        private string _modifier;
        private DateTime _modifierdate;
        private string _orderremark;
        private string _suppliername;
        /// <summary>
        /// DeliveryDate, PODate, CreateTime and ModifierDate start at DateTime.MinValue, so an
        /// unset date reads as that value rather than null, and nothing orders the dates relative
        /// to each other.
        /// </summary>
        private DateTime _deliverydate;
        public Guid Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 主表POID
        /// </summary>
        public long POId
        {
            set { _poid = value; }
            get { return _poid; }
        }

        /// <summary>
        /// Read-only and recomputed from POId on every read, so it always matches it: POId 1024
        /// reads as "1024", and an unset POId gives "0", never null. With no setter it cannot be
        /// assigned, and XmlSerializer skips it.
        /// </summary>
        public string POIdStr
        {
            get { return POId.ToString(); }
        }
        /// <summary>
        /// 商品编号
        /// </summary>
        public long ProductId
        {
            set { _productid = value; }
            get { return _productid; }
        }

        /// <summary>
        /// Same pattern as POIdStr over ProductId; since it is computed, it cannot drift from the
        /// numeric value.
        /// </summary>
        public string ProductIdStr
        {
            get { return ProductId.ToString(); }
        }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal Qty
        {
            set { _qty = value; }
            get { return _qty; }
        }
        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price
        {
            set { _price = value; }
            get { return _price; }
        }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal OrderMoney
        {
            set { _ordermoney = value; }
            get { return _ordermoney; }
        }
        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string ProductCode
        {
            set { _productcode = value; }
            get { return _productcode; }
        }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string Name
        {
            set { _name = value; }
            get { return _name; }
        }

        /// <summary>
        /// 商品全称
        /// </summary>
        public string ProductOnlyName
        {
            set { _ProductOnlyName = value; }
            get { return _ProductOnlyName; }
        }
        /// <summary>
        /// 商品型号
        /// </summary>
        public string ModelNum
        {
            set { _modelnum = value; }
            get { return _modelnum; }
        }
        /// <summary>
        /// 商品图片
        /// </summary>
        public string ImgName
        {
            set { _imgname = value; }
            get { return _imgname; }
        }
        /// <summary>
        /// 是否单位
        /// </summary>
        public bool IsUnit
        {
            set { _isunit = value; }
            get { return _isunit; }
        }
        public long UnitId
        {
            set { _unitid = value; }
            get { return _unitid; }
        }
        /// <summary>
        /// UnitIdStr, Unit1IdStr and Unit2IdStr follow the POIdStr pattern; an unset id still reads
        /// "0" rather than empty text, so callers cannot spot an empty unit by testing for an empty
        /// string.
        /// </summary>
        public string UnitIdStr
        {
            get { return UnitId.ToString(); }
        }
        public string UnitName
        {
            set { _unitname = value; }
            get { return _unitname; }
        }
        public bool IsUnit1
        {
            set { _isunit1 = value; }
            get { return _isunit1; }
        }
        public long Unit1Id
        {
            set { _unit1id = value; }
            get { return _unit1id; }
        }
        public string Unit1IdStr
        {
            get { return Unit1Id.ToString(); }
        }
        public string Unit1Name
        {
            set { _unit1name = value; }
            get { return _unit1name; }
        }
        public bool IsUnit2
        {
            set { _isunit2 = value; }
            get { return _isunit2; }
        }
        public long Unit2Id
        {
            set { _unit2id = value; }
            get { return _unit2id; }
        }
        public string Unit2IdStr
        {
            get { return Unit2Id.ToString(); }
        }
        public string Unit2Name
        {
            set { _unit2name = value; }
            get { return _unit2name; }
        }
        /// <summary>
        /// Conversion1 and Conversion2 are plain stored decimals starting at 0; nothing here
        /// multiplies them into any quantity, so a factor of 0 is not rejected.
        /// </summary>
        public decimal Conversion1
        {
            set { _conversion1 = value; }
            get { return _conversion1; }
        }
        public decimal Conversion2
        {
            set { _conversion2 = value; }
            get { return _conversion2; }
        }
        public long CategoryId
        {
            set { _categoryid = value; }
            get { return _categoryid; }
        }

        public string CategoryIdStr
        {
            get { return CategoryId.ToString(); }
        }
        public string CategoryName
        {
            set { _categoryname = value; }
            get { return _categoryname; }
        }
        /// <summary>
        /// 市场价
        /// </summary>
        public decimal MarketPrice
        {
            set { _marketprice = value; }
            get { return _marketprice; }
        }
        /// <summary>
        /// 成本价
        /// </summary>
        public decimal CostPrice
        {
            set { _costprice = value; }
            get { return _costprice; }
        }
        /// <summary>
        /// 行号
        /// </summary>
        public long OrderNo
        {
            set { _orderno = value; }
            get { return _orderno; }
        }

        public string OrderNoStr
        {
            get { return OrderNo.ToString(); }
        }
        /// <summary>
        /// 商品单位
        /// </summary>
        public long OrderUnitId
        {
            set { _orderunitid = value; }
            get { return _orderunitid; }
        }

        /// <summary>
        /// Mirrors OrderUnitId as text; OrderUnitName and UnitNameM are separate strings that are
        /// not looked up from any id here.
        /// </summary>
        public string OrderUnitIdStr
        {
            get { return OrderUnitId.ToString(); }
        }
        public string OrderUnitName
        {
            set { _orderunitname = value; }
            get { return _orderunitname; }
        }
        public string UnitNameM
        {
            set { _UnitNameM = value; }
            get { return _UnitNameM; }
        }
        /// <summary>
        /// 制造商GUID
        /// </summary>
        public Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }
        /// <summary>
        /// 客户GUID
        /// </summary>
        public Guid CustomerId
        {
            set { _customerid = value; }
            get { return _customerid; }
        }
        /// <summary>
        /// 供应商GuID
        /// </summary>
        public Guid SupplierId
        {
            set { _supplierid = value; }
            get { return _supplierid; }
        }
        /// <summary>
        /// 采购单编号
        /// </summary>
        public string PONo
        {
            set { _pono = value; }
            get { return _pono; }
        }
        /// <summary>
        /// 采购日期
        /// </summary>
        public DateTime PODate
        {
            set { _podate = value; }
            get { return _podate; }
        }
        /// <summary>
        /// 商品采购员
        /// </summary>
        public string Buyer
        {
            set { _buyer = value; }
            get { return _buyer; }
        }
        /// <summary>
        /// 创建者
        /// </summary>
        public string Creater
        {
            set { _creater = value; }
            get { return _creater; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        /// <summary>
        /// 是否发布
        /// </summary>
        public bool Release
        {
            set { _release = value; }
            get { return _release; }
        }
        /// <summary>
        /// 采购单状态
        /// </summary>
        public string OrderState
        {
            set { _orderstate = value; }
            get { return _orderstate; }
        }
        /// <summary>
        /// 采购单状态
        /// </summary>
        public int OrderStateValue
        {
            set { _orderstatevalue = value; }
            get { return _orderstatevalue; }
        }
        /// <summary>
        /// 修改者
        /// </summary>
        public string Modifier
        {
            set { _modifier = value; }
            get { return _modifier; }
        }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime ModifierDate
        {
            set { _modifierdate = value; }
            get { return _modifierdate; }
        }
        public string OrderRemark
        {
            set { _orderremark = value; }
            get { return _orderremark; }
        }
        /// <summary>
        /// 供应商名称
        /// </summary>
        public string SupplierName
        {
            set { _suppliername = value; }
            get { return _suppliername; }
        }
        /// <summary>
        /// 交货期
        /// </summary>
        public DateTime DeliveryDate
        {
            set { _deliverydate = value; }
            get { return _deliverydate; }
        }

        /// <summary>
        /// The purchase-order prices are kept apart from MarketPrice and CostPrice, so setting one
        /// pair leaves the other unchanged; MinUnitPrice is also stored only, and Price is never
        /// converted into it.
        /// </summary>
        private decimal _poMarketPrice;//采购单市场价
        private decimal _poCostPrice; //采购单成本价
        private decimal _minUnitPrice;//最小单位的单价
        /// <summary>
        /// With Qty 3 and MultiUnitConversion 12, MinUnitQty does not become 36 in this class; it
        /// keeps whatever was assigned, 0 by default, so the filling code has to work out that
        /// product itself.
        /// </summary>
        private decimal _multiunitconversion;
        private long _minunitid;

        /// <summary>
        /// 采购单市场价
        /// </summary>
        public decimal PoMarketPrice
        {
            get { return _poMarketPrice; }
            set { _poMarketPrice = value; }
        }

        /// <summary>
        /// 采购单成本价
        /// </summary>		
        public decimal PoCostPrice
        {
            set { _poCostPrice = value; }
            get { return _poCostPrice; }
        }

        /// <summary>
        /// 最小单位单价
        /// </summary>		
        public decimal MinUnitPrice
        {
            set { _minUnitPrice = value; }
            get { return _minUnitPrice; }
        }

        /// <summary>
        /// 换算系数（表示当前商品的当前单位对应最小单位的数量）
        /// </summary>
        public decimal MultiUnitConversion
        {
            get { return _multiunitconversion; }
            set { _multiunitconversion = value; }
        }

        /// <summary>
        /// 商品的最小单位id
        /// </summary>
        public long MinUnitID
        {
            get { return _minunitid; }
            set { _minunitid = value; }
        }

        /// <summary>
        /// Same read-only text pattern over MinUnitID; an unset id reads "0".
        /// </summary>
        public string MinUnitIDStr
        {
            get { return MinUnitID.ToString(); }
        }

        /// <summary>
        /// StockInQty, OrderQty and ToStockInQty are separate stored values; no remainder is
        /// computed, so an OrderQty of 10 with StockInQty 4 does not set ToStockInQty to 6.
        /// </summary>
        private decimal _stockInQty;//商品已入库数量
        private decimal _orderQty; //采购单数量
        private decimal _minUnitQty; //通过换算得出的最小单位的数量

        /// <summary>
        /// SumCount and SumPrice are totals assigned by the caller; the class never adds anything
        /// up, so both stay 0 until set.
        /// </summary>
        private decimal _sumCount;
        private decimal _sumPrice;

        /// <summary>
        /// An auto-property that starts null; it is not produced from SumPrice here, so the two can
        /// disagree if only one is updated.
        /// </summary>
        public string SumPriceToChinese { get; set; }

        /// <summary>
        /// 商品已入库数量
        /// </summary>		
        public decimal StockInQty
        {
            set { _stockInQty = value; }
            get { return _stockInQty; }
        }
        /// <summary>
        /// 采购单数量
        /// </summary>		
        public decimal OrderQty
        {
            set { _orderQty = value; }
            get { return _orderQty; }
        }
        /// <summary>
        /// 通过换算得出的最小单位的数量
        /// </summary>		
        public decimal MinUnitQty
        {
            set { _minUnitQty = value; }
            get { return _minUnitQty; }
        }

        /// <summary>
        /// 总件数
        /// </summary>		
        public decimal SumCount
        {
            set { _sumCount = value; }
            get { return _sumCount; }
        }
        /// <summary>
        /// 总价
        /// </summary>		
        public decimal SumPrice
        {
            set { _sumPrice = value; }
            get { return _sumPrice; }
        }

        /// <summary>
        /// StockInState is free text with no link to the quantity fields; a line whose StockInQty
        /// equals OrderQty keeps whatever state string it was given.
        /// </summary>
        private string _stockInState;//入库状态
        private string _productSpecName;
        private decimal _toStockInQty;
        private string _minUnitName;
        /// <summary>
        /// MinUnitTotalQty and MinUnitTotalMoney are stored results, not products of MinUnitQty or
        /// MinUnitPrice, and start at 0.
        /// </summary>
        private decimal _minUnitTotalQty;
        private decimal _minUnitTotalMoney;
        /// <summary>
        /// Plain strings; nothing here parses them or builds them from Conversion1, Conversion2 or
        /// MultiUnitConversion.
        /// </summary>
        private string _conversionRelati;
        private string _conversionRelati2;
        /// <summary>
        /// The explicit Guid.Empty equals the default, so a line with no product-customer link
        /// reads Guid.Empty.
        /// </summary>
        private Guid _ProductCustomerId = Guid.Empty;

        /// <summary>
        /// 入库状态
        /// </summary>		
        public string StockInState
        {
            set { _stockInState = value; }
            get { return _stockInState; }
        }

        /// <summary>
        /// 商品规格名称
        /// </summary>		
        public string ProductSpecName
        {
            set { _productSpecName = value; }
            get { return _productSpecName; }
        }

        /// <summary>
        /// 应入库数量
        /// </summary>		
        public decimal ToStockInQty
        {
            set { _toStockInQty = value; }
            get { return _toStockInQty; }
        }

        /// <summary>
        /// 最小单位名称
        /// </summary>		
        public string MinUnitName
        {
            set { _minUnitName = value; }
            get { return _minUnitName; }
        }

        /// <summary>
        /// 最小单位的总数
        /// </summary>		
        public decimal MinUnitTotalQty
        {
            set { _minUnitTotalQty = value; }
            get { return _minUnitTotalQty; }
        }

        /// <summary>
        /// 最小单位总金额
        /// </summary>		
        public decimal MinUnitTotalMoney
        {
            set { _minUnitTotalMoney = value; }
            get { return _minUnitTotalMoney; }
        }
        /// <summary>
        /// 采购单的当前单位与最小单位的关系
        /// </summary>		
        public string ConversionRelati
        {
            set { _conversionRelati = value; }
            get { return _conversionRelati; }
        }

        /// <summary>
        /// 当前单位与自身单位的关系
        /// </summary>		
        public string ConversionRelati2
        {
            set { _conversionRelati2 = value; }
            get { return _conversionRelati2; }
        }

        /// <summary>
        /// 商品-客户关联表的Id
        /// </summary>		
        public Guid ProductCustomerId
        {
            set { _ProductCustomerId = value; }
            get { return _ProductCustomerId; }
        }

        /// <summary>
        /// 供应商移动电话
        /// </summary>		
        public string SupplierMobile
        {
            // Writes to a field declared further down; C# allows members in any order, and the
            // field starts null.
            set { _SupplierMobile = value; }
            get { return _SupplierMobile; }
        }

        /// <summary>
        /// 供应商联系人
        /// </summary>		
        public string SupplierLinkmanName
        {
            set { _SupplierLinkmanName = value; }
            get { return _SupplierLinkmanName; }
        }

        /// <summary>
        /// 是否来自供应
        /// </summary>		
        public bool IsFromSupply
        {
            // IsFromSupply and ProductSupplierId are auto-properties with hidden backing fields
            // that start as false and Guid.Empty; nothing here ties them to SupplierId.
            set;
            get;
        }

        /// <summary>
        /// 商品-供应商关联表ID
        /// </summary>	
        public Guid ProductSupplierId
        {
            set;
            get;
        }

        /// <summary>
        /// Backing fields for SupplierMobile and SupplierLinkmanName, null by default; they are not
        /// filled from SupplierId or SupplierName.
        /// </summary>
        private string _SupplierMobile;
        private string _SupplierLinkmanName;

        #endregion Model


    }
}
