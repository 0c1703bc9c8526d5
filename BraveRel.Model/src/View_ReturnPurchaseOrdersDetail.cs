/*
 * Holds one flattened row for a purchase return: the return order's header values, one detail
 * line's quantities, prices and units, and the product, supplier, warehouse and total fields that
 * go with it. Almost every property reads and writes its own private field with no checks, so a
 * value that is set comes back unchanged. The *Str properties instead rebuild text from their long
 * ids on each read. Defaults are the type defaults, except StockOutState, which starts as "0".
 * Apart from the *Str text, no property derives one value from another, so callers fill each field
 * themselves.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// Because of this attribute, runtime serialization copies every instance field, including the
    /// hidden backing fields of the auto-properties. The *Str properties have no field, so they are
    /// not stored and are rebuilt from their ids when read.
    /// </summary>
    [Serializable]
    public 	class View_ReturnPurchaseOrdersDetail
    {
        //采购退单
		private long _id;
        /// <summary>
        /// The fields from here through _modifierdate describe the return order as a whole, so each
        /// row carries its own copy of them next to one detail line's values.
        /// </summary>
        private Guid _manufacturersid;
        private Guid _customerid;
        private Guid _supplierid;
        private DateTime _returndate;
        private string _returnno;
        private string _agent;
        private bool _isrelevanceorder;
        private decimal _approvedpricetotal;
        /// <summary>
        /// Numeric state with no range check. Its text form is held apart in _orderstateName and is
        /// never computed from this value, so the two can disagree if only one is set.
        /// </summary>
        private int _orderstate;
        private bool _release;
        private string _remark;
        private string _creater;
        private DateTime _createtime;
        private string _modifier;
        private DateTime _modifierdate;
        //采购退单明细
		private Guid _detailid;
        /// <summary>
        /// Long purchase-order id, also readable as text through POIdStr.
        /// </summary>
        private long _poid;
        private int _orderno;
        private long _productid;
        private Guid _roomid;
        /// <summary>
        /// Qty, price and the min-unit values below are stored side by side, and this class never
        /// multiplies or divides them. MinUnitQty is not worked out from Qty and
        /// MultiUnitConversion here: for example, Qty 2 with conversion 12 leaves MinUnitQty at
        /// whatever was set, not 24.
        /// </summary>
        private decimal _qty;
        private decimal _price;
        private decimal _ordermarketprice;
        private long _orderunitid;
        private string _detailremark;
        private decimal _approvedprice;
        private long _minunitid;
        private decimal _multiunitconversion;
        private string _minunitname;
        private decimal _minunitqty;
        private decimal _minunitprice;
        //产品信息
		private string _name;
        private string _ProductName;
        private string _modelnum;
        private long _categoryid;
        private string _productcode;
        private string _productspecname;
        private string _productcategoryname;
        private string _imgname;
        private decimal _marketprice;
        private decimal _costprice;
        private long _unitid;
        private bool _isunit;
        private bool _isunit1;
        private long _unit1id;
        private bool _isunit2;
        private decimal _conversion1;
        private long _unit2id;
        private decimal _conversion2;
        private string _suppliername;
        private string _pono;
        private string _orderunitname;
        private string _UnitNameM;
        private string _unitname;
        private string _unit1name;
        private string _unit2name;
        private string _roomname;
        /// <summary>
        /// Decimal and decimal are the same System.Decimal type, so these fields behave exactly
        /// like the lower-case ones above.
        /// </summary>
        private Decimal _stockInQty;
        private Decimal _returnQty;
        private decimal _returnOkQty;
        private Decimal _stockOutQty;
        private Decimal _OrderMoney;
        private Decimal _SumCount;
        private Decimal _SumMoney;
        private string _orderstateName;
        /// <summary>
        /// The one string field given a non-null start: a new row reports StockOutState "0" until
        /// it is set, while the other string fields start null.
        /// </summary>
        private string _stockOutState = "0";
        /// <summary>
        /// Guid.Empty is also the default for a Guid field, so this initializer changes nothing at
        /// runtime.
        /// </summary>
        private Guid _ProductCustomerId = Guid.Empty;
        private string _SupplierMobile;
        private string _SupplierLinkmanName;
        //销售员
		private string _Buyer;
        
		
		/// <summary>
		/// 采购退单Id
		/// </summary>
		public long Id
        {
            set { _id = value; }
            get { return _id; }
        }

        /// <summary>
        /// Text form of Id, rebuilt on each read so it always matches Id; e.g. Id
        /// 1234567890123456789 reads as "1234567890123456789". The text keeps every digit, which a
        /// double-precision number cannot do for integers above 2^53. It has no setter, so it can
        /// be read but not assigned.
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }
         /// <summary>
		/// 厂家Id
		/// </summary>
        public Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }
		/// <summary>
		/// 客户Id
		/// </summary>
		public Guid CustomerId
        {
            set { _customerid = value; }
            get { return _customerid; }
        }

        /// <summary>
        /// 是否来源于供应商补单
        /// </summary>
        public bool IsFromSupply { get; set; }
        //供应商采购单明细ID
        public Guid ProductSupplierId { get; set; }

        /// <summary>
		/// 供应商Id
		/// </summary>
		public Guid SupplierId
        {
            set { _supplierid = value; }
            get { return _supplierid; }
        }
		/// <summary>
		/// 退货日期
		/// </summary>
		public DateTime ReturnDate
        {
            set { _returndate = value; }
            get { return _returndate; }
        }
		/// <summary>
		/// 退单编号
		/// </summary>
		public string ReturnNo
        {
            set { _returnno = value; }
            get { return _returnno; }
        }
		/// <summary>
		/// 经销商
		/// </summary>
		public string Agent
        {
            set { _agent = value; }
            get { return _agent; }
        }
		/// <summary>
		/// 是否关联原订单
		/// </summary>
		public bool IsRelevanceOrder
        {
            set { _isrelevanceorder = value; }
            get { return _isrelevanceorder; }
        }
		/// <summary>
		/// 确定单价合计
		/// </summary>
		public decimal ApprovedPriceTotal
        {
            set { _approvedpricetotal = value; }
            get { return _approvedpricetotal; }
        }
		/// <summary>
		/// 单据状态
		/// </summary>
		public int OrderState
        {
            // Accepts any int; nothing here ties it to a known set of states.
            set { _orderstate = value; }
            get { return _orderstate; }
        }
        /// <summary>
        /// 出库状态
        /// </summary>
        public string StockOutState
        {
            // Stored as a string rather than a number; the default "0" is returned until something
            // else is assigned.
            set { _stockOutState = value; }
            get { return _stockOutState; }
        }
        /// <summary>
        /// 发布
        /// </summary>
        public bool Release
        {
            set { _release = value; }
            get { return _release; }
        }
		/// <summary>
		/// 备注
		/// </summary>
		public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
		/// <summary>
		/// 制单人
		/// </summary>
		public string Creater
        {
            set { _creater = value; }
            get { return _creater; }
        }
		/// <summary>
		/// 制单日期
		/// </summary>
		public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
		/// <summary>
		/// 修改人
		/// </summary>
		public string Modifier
        {
            set { _modifier = value; }
            get { return _modifier; }
        }
		/// <summary>
		/// 修改日期
		/// </summary>
		public DateTime ModifierDate
        {
            set { _modifierdate = value; }
            get { return _modifierdate; }
        }
		
		/// <summary>
		/// 明细Id
		/// </summary>
		public Guid DetailId
        {
            set{ _detailid=value;}
            get{return _detailid;}
        }
		/// <summary>
		/// 采购单Id
		/// </summary>
		public long POId
        {
            set{ _poid=value;}
            get{return _poid; }
        }
        /// <summary>
        /// Text form of POId, built the same way as IdStr; an unset POId reads as "0", not "".
        /// </summary>
        public string POIdStr
        {
            get { return POId.ToString(); }
        }

		/// <summary>
		/// 行号
		/// </summary>
		public int OrderNo
        {
            set{ _orderno=value;}
            get{return _orderno;}
        }
		/// <summary>
		/// 产品Id
		/// </summary>
		public long ProductId
        {
            set{ _productid=value;}
            get{return _productid; }
        }
        /// <summary>
        /// Same text form as IdStr, for ProductId.
        /// </summary>
        public string ProductIdStr
        {
            get { return ProductId.ToString(); }
        }
        /// <summary>
		/// 仓库Id
		/// </summary>
		public Guid RoomId
        {
            set{ _roomid=value;}
            get{return _roomid;}
        }
		/// <summary>
		/// 数量
		/// </summary>
		public decimal Qty
        {
            set{ _qty=value;}
            get{return _qty;}
        }
		/// <summary>
		/// 价格
		/// </summary>
		public decimal Price
        {
            set{ _price=value;}
            get{return _price;}
        }

		/// <summary>
		/// 订单市场价
		/// </summary>
		public decimal OrderMarketPrice
        {
            set{ _ordermarketprice=value;}
            get{return _ordermarketprice;}
        }
		/// <summary>
		/// 订单单位
		/// </summary>
		public long OrderUnitId
        {
            set{ _orderunitid=value;}
            get{return _orderunitid; }
        }
        /// <summary>
        /// Same text form as IdStr, for OrderUnitId.
        /// </summary>
        public string OrderUnitIdStr
        {
            get { return OrderUnitId.ToString(); }
        }
        /// <summary>
		/// 明细备注
		/// </summary>
		public string DetailRemark
        {
            set{ _detailremark=value;}
            get{return _detailremark;}
        }
		/// <summary>
		/// 确定单价
		/// </summary>
		public decimal ApprovedPrice
        {
            set{ _approvedprice=value;}
            get{return _approvedprice;}
        }
		/// <summary>
		/// 最小单位Id
		/// </summary>
		public long MinUnitID
        {
            set{ _minunitid=value;}
            get{return _minunitid; }
        }
        /// <summary>
        /// Same text form as IdStr, for MinUnitID.
        /// </summary>
        public string MinUnitIDStr
        {
            get { return MinUnitID.ToString(); }
        }

		/// <summary>
		/// 多单位换算比率
		/// </summary>
		public decimal MultiUnitConversion
        {
            // Held as given, so zero or negative ratios are accepted; nothing in this class
            // divides by it.
            set{ _multiunitconversion=value;}
            get{return _multiunitconversion; }
        }
        /// <summary>
          /// 最小单位名称
          /// </summary>
          public string MinUnitName
        {
            set { _minunitname=value;}
            get{ return _minunitname; }
        }
        /// <summary>
          /// 最小单位数量
          /// </summary>
          public decimal MinUnitQty
        {
            set { _minunitqty=value;}
            get{ return _minunitqty; }
        }
        /// <summary>
          /// 最小单位定价
          /// </summary>
          public decimal MinUnitPrice
        {
            set { _minunitprice=value;}
            get{ return _minunitprice; }
        }
        /// <summary>
		/// 产品名称
		/// </summary>
		public string Name
        {
            set{ _name=value;}
            get{return _name;}
        }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName
        {
            set { _ProductName = value; }
            get { return _ProductName; }
        }
		/// <summary>
		/// 型号
		/// </summary>
		public string ModelNum
        {
            set{ _modelnum=value;}
            get{return _modelnum;}
        }
		/// <summary>
		/// 产品类别Id
		/// </summary>
		public long CategoryId
        {
            set{ _categoryid=value;}
            get{return _categoryid; }
        }
        /// <summary>
        /// Same text form as IdStr, for CategoryId.
        /// </summary>
        public string CategoryIdStr
        {
            get { return CategoryId.ToString(); }
        }
        /// <summary>
		/// 货号
		/// </summary>
		public string ProductCode
        {
            set{ _productcode=value;}
            get{return _productcode;}
        }
		/// <summary>
		/// 产品规格名称
		/// </summary>
		public string ProductSpecName
        {
            set{ _productspecname=value;}
            get{return _productspecname;}
        }
		/// <summary>
		/// 产品类别
		/// </summary>
		public string ProductCategoryName
        {
            set{ _productcategoryname=value;}
            get{return _productcategoryname;}
        }
		/// <summary>
		/// 图片名称
		/// </summary>
		public string ImgName
        {
            set{ _imgname=value;}
            get{return _imgname;}
        }
		/// <summary>
		/// 市场价
		/// </summary>
		public decimal MarketPrice
        {
            set{ _marketprice=value;}
            get{return _marketprice;}
        }
		/// <summary>
		/// 成本价
		/// </summary>
		public decimal CostPrice
        {
            set{ _costprice=value;}
            get{return _costprice; }
        }
        /// <summary>
		/// 单位Id
		/// </summary>
		public long UnitId
        {
            set{ _unitid=value;}
            get{return _unitid; }
        }
        /// <summary>
        /// Same text form as IdStr, for UnitId.
        /// </summary>
        public string UnitIdStr
        {
            get { return UnitId.ToString(); }
        }
        /// <summary>
		/// 首选单位
		/// </summary>
		public bool IsUnit
        {
            // IsUnit, IsUnit1 and IsUnit2 are independent flags. This class does not keep exactly
            // one of them true, so several or none may be set.
            set{ _isunit=value;}
            get{return _isunit;}
        }
		/// <summary>
		/// 采购单位
		/// </summary>
		public bool IsUnit1
        {
            set{ _isunit1=value;}
            get{return _isunit1;}
        }
		/// <summary>
		/// 采购单位Id
		/// </summary>
		public long Unit1Id
        {
            set{ _unit1id=value;}
            get{return _unit1id; }
        }
        /// <summary>
        /// Same text form as IdStr, for Unit1Id.
        /// </summary>
        public string Unit1IdStr
        {
            get { return Unit1Id.ToString(); }
        }
        /// <summary>
		/// 销售单位
		/// </summary>
		public bool IsUnit2
        {
            set{ _isunit2=value;}
            get{return _isunit2;}
        }
		/// <summary>
		/// 单位换算率
		/// </summary>
		public decimal Conversion1
        {
            // Conversion1 and Conversion2 are only stored; no quantity in this class is converted
            // with them.
            set{ _conversion1=value;}
            get{return _conversion1; }
        }
		/// <summary>
		/// 销售单位Id
		/// </summary>
		public long Unit2Id
        {
            set{ _unit2id=value;}
            get{return _unit2id; }
        }
        /// <summary>
        /// Same text form as IdStr, for Unit2Id.
        /// </summary>
        public string Unit2IdStr
        {
			get { return Unit2Id.ToString(); }
        }
        /// <summary>
		/// 单位换算率
		/// </summary>
		public decimal Conversion2
        {
            set{ _conversion2=value;}
            get{return _conversion2; }
        }

        /// <summary>
		/// 供应商
		/// </summary>
		public string SupplierName
        {
            set { _suppliername = value;}
            get{ return _suppliername;}
        }
        /// <summary>
        /// 销售员
        /// </summary>
        public string Buyer
        {
            set { _Buyer = value; }
            get { return _Buyer; }
        }
        /// <summary>
        /// 采购单号
        /// </summary>
        public string PONo
        {
            set { _pono = value; }
            get { return _pono; }
        }
        /// <summary>
		/// 订单单位名称
		/// </summary>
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
		/// 首选单位名称
		/// </summary>
		public string UnitName
        {
            set { _unitname = value; }
            get { return _unitname; }
        }
        /// <summary>
		/// 采购单位名称
		/// </summary>
		public string Unit1Name
        {
            set { _unit1name = value; }
            get { return _unit1name; }
        }
        /// <summary>
		/// 销售单位名称
		/// </summary>
		public string Unit2Name
        {
            set { _unit2name = value; }
            get { return _unit2name; }
        }
        /// <summary>
        /// 仓库名称
        /// </summary>
        public string RoomName
        {
            set { _roomname = value; }
            get { return _roomname; }
        }
        /// <summary>
        /// 入库数量
        /// </summary>
        public Decimal StockInQty
        {
            set { _stockInQty = value; }
            get { return _stockInQty; }
        }
        /// <summary>
        /// 退货数量
        /// </summary>
        public Decimal ReturnQty
        {
            set { _returnQty = value; }
            get { return _returnQty; }
        }

        /// <summary>
        /// 验货数量
        /// </summary>
        public decimal ReturnOkQty
        {
            // Held separately from ReturnQty and StockOutQty; no check keeps it within either.
            set { _returnOkQty = value; }
            get { return _returnOkQty; }
        }
        /// <summary>
        /// 出库数量
        /// </summary>
        public Decimal StockOutQty
        {
            set { _stockOutQty = value; }
            get { return _stockOutQty; }
        }
        /// <summary>
        /// 退单金额
        /// </summary>
        public Decimal OrderMoney
        {
            set { _OrderMoney = value; }
            get { return _OrderMoney; }
        }
        /// <summary>
        /// 产品种类总数
        /// </summary>
        public Decimal SumCount
        {
            // A count held as a decimal. It is stored as set, not computed from any list of rows.
            set { _SumCount = value; }
            get { return _SumCount; }
        }
        /// <summary>
        /// 产品总金额
        /// </summary>
        public Decimal SumMoney
        {
            // Total stored as set. It is not summed here from OrderMoney or from Qty times Price.
            set { _SumMoney = value; }
            get { return _SumMoney; }
        }
        /// <summary>
        /// 单据状态名称
        /// </summary>
        public string OrderStateName
        {
            // Display text for OrderState, filled independently of it.
            set { _orderstateName = value; }
            get { return _orderstateName; }
        }
        /// <summary>
        /// 产品供应商ID
        /// </summary>
        public Guid ProductCustomerId
        {
            // Starts as Guid.Empty through its field initializer, the same value a Guid field
            // would have anyway.
            get { return _ProductCustomerId; }
            set { _ProductCustomerId = value; }
        }
        /// <summary>
        /// 供应商手机号
        /// </summary>
        public string SupplierMobile { get { return _SupplierMobile; } set { _SupplierMobile = value; } }
        /// <summary>
        /// 供应商联系人姓名
        /// </summary>
        public string SupplierLinkmanName { get { return _SupplierLinkmanName; } set { _SupplierLinkmanName = value; } }
       
        
    }
}
