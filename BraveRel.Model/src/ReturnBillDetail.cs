/*
 * Holds one line of a return bill as a serializable data object. It carries ids that tie the line
 * to the bill, the product, stock records, stock rooms and a sales order. It also carries
 * quantities, prices, up to three unit slots with their flags, ids, names and conversion factors,
 * and product display text. Every setter stores its value unchanged with no checks. Every getter
 * returns what was stored, except the computed ones, which derive their result from other members
 * at read time: the *Str properties format a long id as text, and IsAllUnits combines the three
 * unit flags. Auto-properties in the lower section cover supplier returns and invoice-header
 * contact data, and the nested enum names one DataState value.
 */
using System;
using System.Xml.XPath;
using System.ComponentModel;

namespace BraveRel.Model
{
    /// <summary>
    /// 退货单明细。
    /// </summary>
    [Serializable]
    public class ReturnBillDetail
    {
        #region Model
        /// <summary>
        /// Identity of the detail line itself; it stays Guid.Empty on a new object, since nothing
        /// in this class generates a value.
        /// </summary>
        private Guid _id;
        /// <summary>
        /// Id of the owning return bill; ReturnBillIdStr reads it through the property each time,
        /// so the two never disagree.
        /// </summary>
        private long _returnbillid;
        private long _relevanceoutputid;
        private long _productid;
        /// <summary>
        /// The stock-record and stock-room ids are plain Guids with no link to each other here; any
        /// of them left unset reads as Guid.Empty.
        /// </summary>
        private Guid _instockid;
        private Guid _OutStockId;
        private Guid _outstockroomid;
        private Guid _instockroomid;
        /// <summary>
        /// Quantity, conversion and unit price are stored side by side and never multiplied here;
        /// SubtotalPrice is a separate field, so changing Qty or UnitPrice leaves the subtotal as
        /// it was until a caller sets it again.
        /// </summary>
        private decimal _qty;
        private decimal _conversion;
        private decimal _unitprice;
        private long _baseunitid;
        private string _baseunitname;
        private decimal _approvedprice;
        private string _description;
        private int _sort;
        private int _datastate;
        private string _instockroomName;
        private string _inStockNo;
        private string _ProductCode;
        private string _ProductName;
        private string _ProductFullName;
        private string _SpecsName;
        private string _ImgName;
        private string _ModelNum;
        private string _CategoryName;
        private string _BranName;

        /// <summary>
        /// These three flags are the only inputs to the IsAllUnits getter.
        /// </summary>
        private bool _IsUnit;

        private bool _IsUnit1;

        private bool _IsUnit2;
        /// <summary>
        /// Each unit slot keeps its id and name in separate fields, so assigning a new UnitId does
        /// not change UnitName; callers must set both.
        /// </summary>
        private long _UnitId;

        private string _UnitName;

        private long _Unit1Id;
        private string _Unit1Name;

        private long _Unit2Id;

        private string _Unit2Name;

        /// <summary>
        /// Initialized to Guid.Empty, the same value a Guid field would hold anyway, so an
        /// unassigned supplier id reads as Guid.Empty.
        /// </summary>
        private Guid _ProductCustomerId = Guid.Empty;

        private decimal _Conversion1;
        private decimal _Conversion2;
        private bool _IsAllUnits;
        private decimal _ExcelUnitPrice;
        private long _RowNum;
        private long _OutPutId;
        /// <summary>
        /// Output, retired and back counts are independent stored values: with OutputCount 10 and
        /// RetiredCount 3, BackCount still reads 0 until a caller assigns it, since nothing here
        /// subtracts one from another.
        /// </summary>
        private decimal _OutputCount;
        private decimal _RetiredCount;
        private decimal _BackCount;
        private bool _IsGift;
        private int _PaymentState;
        private long _orderId;
        /// <summary>
        /// Starts as an empty string while the other string fields start as null, so OrderNo on a
        /// fresh object reads "" rather than null.
        /// </summary>
        private string _OrderNo = string.Empty;
        private decimal _NewOrderPrice;
        private decimal _SubtotalPrice;

        private string _UnitNameM;
        /// <summary>
        /// 
        /// </summary>		
        public Guid Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 
        /// </summary>		
        public long ReturnBillId
        {
            set { _returnbillid = value; }
            get { return _returnbillid; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string ReturnBillIdStr
        {
            // Read-only text form of ReturnBillId, rebuilt on every read with long.ToString(); an
            // unset id of 0 gives "0", not an empty string.
            get { return this.ReturnBillId.ToString(); }
        }
        /// <summary>
        /// 
        /// </summary>		
        public long RelevanceOutPutId
        {
            set { _relevanceoutputid = value; }
            get { return _relevanceoutputid; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string RelevanceOutPutIdStr
        {
            // Same formatting as ReturnBillIdStr, applied to RelevanceOutPutId.
            get { return this.RelevanceOutPutId.ToString(); }
        }
        /// <summary>
        /// 
        /// </summary>		
        public long ProductId
        {
            set { _productid = value; }
            get { return _productid; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string ProductIdStr
        {
            // Text form of ProductId, rebuilt on every read.
            get { return this.ProductId.ToString(); }
        }

        /// <summary>
        /// LanviTor_ProductCustomerSupplerInfo.js 对应的产品採购供应商ID 
        /// </summary>
        public Guid ProductCustomerId
        {
            get { return _ProductCustomerId; }
            set { _ProductCustomerId = value; }
        }
        /// <summary>
        /// 
        /// </summary>		
        public Guid InStockId
        {
            set { _instockid = value; }
            get { return _instockid; }
        }
        /// <summary>
        /// 出库单ID
        /// </summary>		
        public Guid OutStockId
        {
            set { _OutStockId = value; }
            get { return _OutStockId; }
        }

        /// <summary>
        /// 
        /// </summary>		
        public Guid OutStockRoomId
        {
            set { _outstockroomid = value; }
            get { return _outstockroomid; }
        }
        /// <summary>
        /// 
        /// </summary>		
        public Guid InStockRoomId
        {
            set { _instockroomid = value; }
            get { return _instockroomid; }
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
        /// 转化率
        /// </summary>		
        public decimal Conversion
        {
            // Conversion is separate from Conversion1 and Conversion2; all three are plain
            // decimals that default to 0.
            set { _conversion = value; }
            get { return _conversion; }
        }
        /// <summary>
        /// 单价
        /// </summary>		
        public decimal UnitPrice
        {
            set { _unitprice = value; }
            get { return _unitprice; }
        }
        /// <summary>
        /// 
        /// </summary>		
        public long BaseUnitId
        {
            set { _baseunitid = value; }
            get { return _baseunitid; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string BaseUnitIdStr
        {
            // Text form of BaseUnitId; like the other *Str members it has no setter and always
            // follows the long value.
            get { return this.BaseUnitId.ToString(); }
        }
        /// <summary>
        /// 
        /// </summary>		
        public string BaseUnitName
        {
            set { _baseunitname = value; }
            get { return _baseunitname; }
        }
        /// <summary>
        /// 
        /// </summary>		
        public decimal ApprovedPrice
        {
            set { _approvedprice = value; }
            get { return _approvedprice; }
        }
        /// <summary>
        /// 
        /// </summary>		
        public string Description
        {
            set { _description = value; }
            get { return _description; }
        }
        /// <summary>
        /// 
        /// </summary>		
        public int Sort
        {
            set { _sort = value; }
            get { return _sort; }
        }
        /// <summary>
        /// 
        /// </summary>		
        public int DataState
        {
            // Raw integer state; the nested BillDataState enum gives the name Exist to the value
            // 1, and no other value has a name in this class.
            set { _datastate = value; }
            get { return _datastate; }
        }
        /// <summary>
        /// 仓库
        /// </summary>		
        public string InStockRoomName
        {
            set { _instockroomName = value; }
            get { return _instockroomName; }
        }
        /// <summary>
        /// 单号
        /// </summary>		
        public string InStockNo
        {
            set { _inStockNo = value; }
            get { return _inStockNo; }
        }
        /// <summary>
        /// 编码
        /// </summary>	
        public string ProductCode
        {
            set { _ProductCode = value; }
            get { return _ProductCode; }
        }
        /// <summary>
        /// 品名
        /// </summary>	
        public string ProductName
        {
            set { _ProductName = value; }
            get { return _ProductName; }
        }
        /// <summary>
        /// 品名
        /// </summary>
        public string ProductFullName
        {
            set { _ProductFullName = value; }
            get { return _ProductFullName; }
        }
        /// <summary>
        /// 规格
        /// </summary>		
        public string SpecsName
        {
            set { _SpecsName = value; }
            get { return _SpecsName; }
        }
        /// <summary>
        /// 图片
        /// </summary>
        public string ImgName
        {
            set { _ImgName = value; }
            get { return _ImgName; }
        }
        /// <summary>
        /// 型号
        /// </summary>
        public string ModelNum
        {
            set { _ModelNum = value; }
            get { return _ModelNum; }
        }
        /// <summary>
        /// 产品分类
        /// </summary>		
        public string CategoryName
        {
            set { _CategoryName = value; }
            get { return _CategoryName; }
        }
        /// <summary>
        /// 品牌
        /// </summary>		
        public string BranName
        {
            set { _BranName = value; }
            get { return _BranName; }
        }
        /// <summary>
        /// 
        /// </summary>		
        public bool IsUnit
        {
            set { _IsUnit = value; }
            get { return _IsUnit; }
        }
        /// <summary>
        /// 
        /// </summary>		
        public bool IsUnit1
        {
            set { _IsUnit1 = value; }
            get { return _IsUnit1; }
        }
        /// <summary>
        /// 
        /// </summary>		
        public bool IsUnit2
        {
            set { _IsUnit2 = value; }
            get { return _IsUnit2; }
        }

        /// <summary>
        /// 
        /// </summary>		
        public long UnitId
        {
            set { _UnitId = value; }
            get { return _UnitId; }
        }

        /// <summary>
        /// 
        /// </summary>		
        public string UnitName
        {
            set { _UnitName = value; }
            get { return _UnitName; }
        }
        /// <summary>
        /// 
        /// </summary>		
        public long Unit1Id
        {
            set { _Unit1Id = value; }
            get { return _Unit1Id; }
        }
        /// <summary>
        /// 
        /// </summary>		
        public string Unit1Name
        {
            set { _Unit1Name = value; }
            get { return _Unit1Name; }
        }
        /// <summary>
        /// 
        /// </summary>		
        public long Unit2Id
        {
            set { _Unit2Id = value; }
            get { return _Unit2Id; }
        }
        /// <summary>
        /// 
        /// </summary>		
        public string Unit2Name
        {
            set { _Unit2Name = value; }
            get { return _Unit2Name; }
        }
        /// <summary>
        /// 
        /// </summary>		
        public decimal Conversion1
        {
            set { _Conversion1 = value; }
            get { return _Conversion1; }
        }
        /// <summary>
        /// 
        /// </summary>		
        public decimal Conversion2
        {
            set { _Conversion2 = value; }
            get { return _Conversion2; }
        }
        /// <summary>
        /// 
        /// </summary>
        public bool IsAllUnits
        {
            set { _IsAllUnits = value; }
            // Computed on every read from IsUnit, IsUnit1 and IsUnit2: it is true when at least
            // one of them is true, so false, true, false gives true, and it is false only when all
            // three are false.
            get { return IsUnit || IsUnit1 || IsUnit2; }
        }
        /// <summary>
        /// 价格
        /// </summary>
        public decimal ExcelUnitPrice
        {
            set { _ExcelUnitPrice = value; }
            get { return _ExcelUnitPrice; }
        }

        public long RowNum
        {
            // A plain stored long with a default of 0.
            set { _RowNum = value; }
            get { return _RowNum; }
        }

        /// <summary>
        /// 对应出库单明细ID
        /// </summary>
        public long OutPutId
        {
            set { _OutPutId = value; }
            get { return _OutPutId; }
        }
        /// <summary>
        /// 对应销售订单ID
        /// </summary>
        public long OrderId
        {
            // OrderId and OrderNo are set separately; nothing here keeps the numeric id and the
            // order number text in step.
            set { _orderId = value; }
            get { return _orderId; }
        }

        /// <summary>
        /// 对应销售订单编号
        /// </summary>
        public string OrderNo
        {
            set { _OrderNo = value; }
            get { return _OrderNo; }
        }

        /// <summary>
        /// 对应销售员
        /// </summary>
        public string StaffName
        {
            // Auto-property with no backing field declared above; it reads null until assigned.
            set;
            get;
        }
        /// <summary>
        /// 原出库数量
        /// </summary>
        public decimal OutputCount
        {
            set { _OutputCount = value; }
            get { return _OutputCount; }
        }
        /// <summary>
        /// 累计退货量
        /// </summary>
        public decimal RetiredCount
        {
            set { _RetiredCount = value; }
            get { return _RetiredCount; }
        }
        /// <summary>
        /// 剩余应退货量
        /// </summary>
        public decimal BackCount
        {
            set { _BackCount = value; }
            get { return _BackCount; }
        }
        /// <summary>
        /// 换新订单价格
        /// </summary>
        public decimal NewOrderPrice
        {
            set { _NewOrderPrice = value; }
            get { return _NewOrderPrice; }
        }
        /// <summary>
        /// 是赠品
        /// </summary>
        public bool IsGift
        {
            // A stored flag only; it does not zero UnitPrice or SubtotalPrice here.
            set { _IsGift = value; }
            get { return _IsGift; }
        }
        /// <summary>
        /// 付款与否
        /// </summary>
        public int PaymentState
        {
            // Raw int with a default of 0; no enum in this class names its values.
            set { _PaymentState = value; }
            get { return _PaymentState; }
        }
        /// <summary>
        /// 小计
        /// </summary>
        public decimal SubtotalPrice
        {
            // Stored as given; no getter in this class recomputes it from Qty, UnitPrice or
            // ApprovedPrice.
            set { _SubtotalPrice = value; }
            get { return _SubtotalPrice; }
        }
        /// <summary>
        /// 订单类型
        /// </summary>
        public int CustomType
        {
            // Auto-property; an unassigned order type reads 0.
            set;
            get;
        }




        //////////*****************《二开》

        /// <summary>
        /// 是否从厂商那退的货（大多数情况下都是从客户这退的货，需要主表在建表时注释上）
        /// </summary>
        public bool IsFromSupply
        {
            // Defaults to false unless a caller sets it.
            set;
            get;
        }


        /// <summary>
        /// 采购厂商Id
        /// </summary>
        public System.Guid ProductSupplierId
        {
            // Independent of ProductCustomerId; both are Guids, and nothing here copies one into
            // the other.
            set;
            get;
        }

        /// <summary>
        /// 对应订单使用的单位名称
        /// </summary>
        public string UnitNameM
        {
            // Kept apart from UnitName, Unit1Name and Unit2Name; setting one does not change the
            // others.
            set { _UnitNameM = value; }
            get { return _UnitNameM; }
        }

        /// <summary>
        /// 退款发票抬头省份Id
        /// </summary>
        public int Province
        {
            // Province, City and Area are integer ids that default to 0 when not assigned; nothing
            // here checks that they form a valid combination.
            set;
            get;
        }

        /// <summary>
        /// 退货发票抬头City
        /// </summary>
        public int City
        {
            set;
            get;
        }

        /// <summary>
        /// 退货发票抬头Area
        /// </summary>
        public int Area
        {
            set;
            get;
        }

        /// <summary>
        /// 退款发票抬头地址
        /// </summary>
        public string Address
        {
            // The address, phone and consignee strings read null until assigned, unlike OrderNo,
            // which starts empty.
            set;
            get;
        }

        /// <summary>
        /// 退货发票抬头电话
        /// </summary>
        public string ReceiveAddressPhone
        {
            set;
            get;
        }

        /// <summary>
        /// 退款发票抬头收票人
        /// </summary>
        public string Consignee
        {
            set;
            get;
        }
        #endregion Model

        // Named by DAL ReturnBillDal as ReturnBillDetail.BillDataState
        /// <summary>
        /// 数据状态（DataState；值同 EnumReturnBillDataState）
        /// </summary>
        public enum BillDataState
        {
            /// <summary>
            /// The only member of the enum; cast to int it gives 1, the value to compare with
            /// DataState.
            /// </summary>
            Exist = 1
        }
    }
}
