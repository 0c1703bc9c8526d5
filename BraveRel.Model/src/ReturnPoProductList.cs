/*
 * Defines the models for the purchase-return flow. ReturnPoProductList describes one product line
 * on a purchase order that can be returned, with quantities, prices, promotions and where the
 * product comes from. StockOutList holds one row of the stock-out bill made from a return, with
 * bill header fields repeated on every row. ReturnPoProductStockOutModel keys a stocked-out
 * quantity by return, purchase order and product. The types hold no logic beyond string views of
 * ids, so any limits, such as keeping the return quantity within the returnable quantity, depend
 * on the code that fills them.
 */
using System;
using System.Collections.Generic;


namespace BraveRel.Model
{
    #region ===采购退货模块视图
    /// <summary>
    /// 采购退货Model(外部->内部)
    /// </summary>
    public class ReturnPoProductList
    {
        /// <summary>
        /// Fields back the properties one-to-one, and none has an initializer except the two lists
        /// and ids noted below, so Guids start as Guid.Empty and numbers at 0.
        /// </summary>
        private Guid _manufacturersid;
        private Guid _customerid;
        private Guid _supplierid;
        /// <summary>
        /// The purchase order id is a long, while the order line id below is a Guid, so the two
        /// cannot be swapped.
        /// </summary>
        private long _poid;
        private string _pono;
        private Guid _poDetailId;
        private long _productid;
        private string _productcode;
        private string _productname;
        private string _modelnum;
        private string _productspecname;
        private string _imgname;
        private string _minUnitName;
        private decimal _minUnitPrice;
        private long _minUnitID;
        /// <summary>
        /// StockInQty, ReturnQty and ReturnOkQty are independent decimals. Nothing here keeps
        /// ReturnQty at or below ReturnOkQty. For example, ReturnQty 5 with ReturnOkQty 3 is stored
        /// as given.
        /// </summary>
        private decimal _stockInQty;
        private decimal _returnQty;
        private decimal _returnOkQty;
        private string _affiliationId;
        private decimal _marketPrice;
        /// <summary>
        /// Starts as an empty list, so a fresh object can be enumerated without a null check.
        /// Assigning null through the setter removes that guarantee.
        /// </summary>
        private List<PromotionRuleData> _promotionList = new List<PromotionRuleData>();
        /// <summary>
        /// No initializer, so Promotion is null until set. Readers must check it before use.
        /// </summary>
        private PromotionData _promotion;
        /// <summary>
        /// The explicit Guid.Empty equals the field's default. Callers compare against Guid.Empty
        /// to tell whether an owning customer was recorded.
        /// </summary>
        private Guid _ProductCustomerId = Guid.Empty; //所属客户（有就代表平台产品）

        /// <summary>
        /// 商户id
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        /// <summary>
        /// 客户id
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }
        /// <summary>
        /// 供应商Id
        /// </summary>
        public Guid SupplierId
        {
            get { return _supplierid; }
            set { _supplierid = value; }
        }

        /// <summary>
        /// 采购订单ID
        /// </summary>
        public long POId
        {
            get { return _poid; }
            set { _poid = value; }
        }
        /// <summary>
        /// Text form of POId, read-only and computed on each read. A 64-bit id such as
        /// 9007199254740993 stays exact as text, whereas a consumer that reads numbers as doubles
        /// would round it.
        /// </summary>
        public string POIdStr
        {
            get { return this.POId.ToString(); }
        }
        /// <summary>
        /// 采购单号
        /// </summary>
        public string PONo
        {
            get { return _pono; }
            set { _pono = value; }
        }
        /// <summary>
        /// 采购订单明细ID
        /// </summary>
        public Guid PODetailId
        {
            get { return _poDetailId; }
            set { _poDetailId = value; }
        }
        /// <summary>
        /// 产品ID
        /// </summary>
        public long ProductId
        {
            get { return _productid; }
            set { _productid = value; }
        }
        /// <summary>
        /// Same string view as POIdStr, applied to ProductId.
        /// </summary>
        public string ProductIdStr
        {
            get { return this.ProductId.ToString(); }
        }
        /// <summary>
        /// 产品编码
        /// </summary>
        public string ProductCode
        {
            get { return _productcode; }
            set { _productcode = value; }
        }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName
        {
            get { return _productname; }
            set { _productname = value; }
        }
        /// <summary>
        /// 产品型号
        /// </summary>
        public string ModelNum
        {
            get { return _modelnum; }
            set { _modelnum = value; }
        }
        /// <summary>
        /// 产品规格名称
        /// </summary>
        public string ProductSpecName
        {
            get { return _productspecname; }
            set { _productspecname = value; }
        }
        /// <summary>
        /// 产品主图片
        /// </summary>
        public string ImgName
        {
            get { return _imgname; }
            set { _imgname = value; }
        }
        /// <summary>
        /// 最小单位名称
        /// </summary>
        public string MinUnitName
        {
            get { return _minUnitName; }
            set { _minUnitName = value; }
        }
        /// <summary>
        /// 最小单位采购价
        /// </summary>
        public decimal MinUnitPrice
        {
            get { return _minUnitPrice; }
            set { _minUnitPrice = value; }
        }
        /// <summary>
        /// 最小单位ID
        /// </summary>
        public long MinUnitID
        {
            get { return _minUnitID; }
            set { _minUnitID = value; }
        }
        /// <summary>
        /// Text view of MinUnitID. It reads the field directly, with the same result as going
        /// through the property.
        /// </summary>
        public string MinUnitIDStr
        {
            get { return this._minUnitID.ToString(); }
        }
        /// <summary>
        /// 入库数量
        /// </summary>
        public decimal StockInQty
        {
            get { return _stockInQty; }
            set { _stockInQty = value; }
        }
        /// <summary>
        /// 退货数量
        /// </summary>
        public decimal ReturnQty
        {
            get { return _returnQty; }
            set { _returnQty = value; }
        }
        /// <summary>
        /// 可退货数量(根据入库单已处理数量)
        /// </summary>
        public decimal ReturnOkQty
        {
            get { return _returnOkQty; }
            set { _returnOkQty = value; }
        }
        /// <summary>
        /// 来自店铺商品列表的规格标识
        /// </summary>
        public string AffiliationId
        {
            get { return _affiliationId; }
            set { _affiliationId = value; }
        }
        /// <summary>
        /// 市场价
        /// </summary>
        public decimal MarketPrice
        {
            get { return _marketPrice; }
            set { _marketPrice = value; }
        }
        /// <summary>
        /// 支持的促销方式
        /// </summary>
        public List<PromotionRuleData> PromotionList
        {
            get { return _promotionList; }
            set { _promotionList = value; }
        }
        /// <summary>
        /// 套装所属的促销方式 （此处为限时折扣）
        /// </summary>
        public PromotionData Promotion
        {
            get { return _promotion; }
            set { _promotion = value; }
        }
        /// <summary>
        /// 所属客户（有就代表平台产品）
        /// </summary>
        public Guid ProductCustomerId
        {
            get { return _ProductCustomerId; }
            set { _ProductCustomerId = value; }
        }
        /// <summary>
        /// 是否是从供货商城那边复制过来的
        /// </summary>
        public bool IsFromSupply { get; set; }

        /// <summary>
        /// 供货商商家Id
        /// </summary>
        public Guid ProductSupplierId { get; set; }
    }
    #endregion

    #region ===采购退货->出库===
    /// <summary>
    /// One row of a stock-out bill made from a purchase return. Bill-level fields (id, number,
    /// date, status) sit beside line-level fields (row number, warehouse, product, quantity,
    /// price), so the same bill values repeat on each row.
    /// </summary>
    public class StockOutList
    {
        private Guid _BillId;
        private string _BillNo;
        private DateTime _BillDate;
        /// <summary>
        /// The status is held twice, as a numeric id and as display text. Neither is derived from
        /// the other, so the filler must keep them consistent.
        /// </summary>
        private Int32 _BillStatusId;
        private string _BillStatus;
        /// <summary>
        /// Position of the line within its bill, defaulting to 0.
        /// </summary>
        private Int32 _rowno;
        private Guid _roomid;
        private string _RoomName;
        /// <summary>
        /// Int64 is the same type as long. This order id and POId below can carry values straight
        /// across from ReturnPoProductList.
        /// </summary>
        private Int64 _orderid;
        private Int64 _productid;
        private string _ImgName;
        private string _ProductCode;
        private string _ProductName;
        private string _ModelNum;
        private decimal _qty;
        private decimal _price;
        private string _UnitName;
        private string _remark;
        /// <summary>
        /// A separate unit name from UnitName, and never copied from it.
        /// </summary>
        private string _retMinUnitName;
        private Int64 _poid;
        private string _pono;
        /// <summary>
        /// As in ReturnPoProductList, Guid.Empty means no owning customer has been set.
        /// </summary>
        private Guid _ProductCustomerId = Guid.Empty; //所属客户（有就代表平台产品）

        public Guid BillId
        {
            get { return _BillId; }
            set { _BillId = value; }
        }
        public string BillNo
        {
            get { return _BillNo; }
            set { _BillNo = value; }
        }
        public DateTime BillDate
        {
            get { return _BillDate; }
            set { _BillDate = value; }
        }
        public Int32 BillStatusId
        {
            get { return _BillStatusId; }
            set { _BillStatusId = value; }
        }
        public string BillStatus
        {
            get { return _BillStatus; }
            set { _BillStatus = value; }
        }
        public Int32 RowNo
        {
            get { return _rowno; }
            set { _rowno = value; }
        }
        public Guid RoomId
        {
            get { return _roomid; }
            set { _roomid = value; }
        }
        public string RoomName
        {
            get { return _RoomName; }
            set { _RoomName = value; }
        }
        public Int64 OrderId
        {
            get { return _orderid; }
            set { _orderid = value; }
        }
        public Int64 ProductId
        {
            get { return _productid; }
            set { _productid = value; }
        }
        /// <summary>
        /// Read-only text view of ProductId, the same as in ReturnPoProductList.
        /// </summary>
        public string ProductIdStr
        {
            get { return this.ProductId.ToString(); }
        }

        public string ImgName
        {
            get { return _ImgName; }
            set { _ImgName = value; }
        }
        public string ProductCode
        {
            get { return _ProductCode; }
            set { _ProductCode = value; }
        }
        public string ProductName
        {
            get { return _ProductName; }
            set { _ProductName = value; }
        }
        public string ModelNum
        {
            get { return _ModelNum; }
            set { _ModelNum = value; }
        }
        public decimal Qty
        {
            get { return _qty; }
            set { _qty = value; }
        }
        public decimal Price
        {
            get { return _price; }
            set { _price = value; }
        }
        public string UnitName
        {
            get { return _UnitName; }
            set { _UnitName = value; }
        }
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        public string RetMinUnitName
        {
            get { return _retMinUnitName; }
            set { _retMinUnitName = value; }
        }
        public Int64 POId
        {
            get { return _poid; }
            set { _poid = value; }
        }
        public string PONo
        {
            get { return _pono; }
            set { _pono = value; }
        }

        /// <summary>
        /// 所属客户（有就代表平台产品）
        /// </summary>
        public Guid ProductCustomerId
        {
            get { return _ProductCustomerId; }
            set { _ProductCustomerId = value; }
        }

        /// <summary>
        /// 是否是从供货商城那边复制过来的
        /// </summary>
        public bool IsFromSupply { get; set; }

        /// <summary>
        /// 供货商商家Id
        /// </summary>
        public Guid ProductSupplierId { get; set; }
    }
    #endregion

    #region ===采购退货单明细商品出库数量关系视图===
    /// <summary>
    /// 采购退货单明细商品出库数量关系视图
    /// </summary>
    public class ReturnPoProductStockOutModel
    {
        /// <summary>
        /// Four plain values with no initializers. The three ids are 0 and Qty is 0 on a new
        /// object.
        /// </summary>
        private long _ReturnId;
        private long _POOrderId;
        private long _ProductId;
        private decimal _Qty;

        /// <summary>
        /// The return id, purchase order id and product id together say which returned product line
        /// the quantity belongs to. The class does not enforce that they are unique.
        /// </summary>
        public long ReturnId
        {
            get { return _ReturnId; }
            set { _ReturnId = value; }
        }

        public long POOrderId
        {
            get { return _POOrderId; }
            set { _POOrderId = value; }
        }

        public long ProductId
        {
            get { return _ProductId; }
            set { _ProductId = value; }
        }
        /// <summary>
        /// A decimal, so fractional quantities such as 2.5 are kept exactly.
        /// </summary>
        public decimal Qty
        {
            get { return _Qty; }
            set { _Qty = value; }
        }
    }
    #endregion
}
