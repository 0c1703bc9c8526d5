/*
 * Flattens a stock-in bill and one of its detail lines into a single serializable row. The bill
 * header part holds ids, number, date, type, status, room, supplier, order, remarks, creator and a
 * release flag. The detail part holds row number, room, product, spec, quantity, price and remark,
 * plus the product's base unit and two further units with flags, ids, names and conversions, and
 * product display and price data. Several long ids have a read-only companion that returns the
 * number as text via ToString, recomputed on each read. Apart from those text forms, each property
 * only stores its value.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class View_PoToStockInList
    {

        #region 出库需要
        /// <summary>
        /// The initializer sets Guid.Empty, which is already a Guid field's default value, so the
        /// result is the same as leaving it out.
        /// </summary>
        private Guid _productCustomerId = Guid.Empty;
        public Guid ProductCustomerId
        {
            get { return _productCustomerId; }
            set { _productCustomerId = value; }
        }
        /// <summary>
        /// IsFromSupply and ProductSupplierId are set independently. Nothing requires a supplier id
        /// when the flag is true.
        /// </summary>
        public bool IsFromSupply { get; set; }
        /// <summary>
        /// 供应商ID
        /// </summary>
        public Guid ProductSupplierId { get; set; }
        #endregion


        #region StockIn
        private Guid _billid;
        public Guid BillId
        {
            get { return _billid; }
            set { _billid = value; }
        }
        private Guid _manufacturersid;
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        private Guid _customerid;
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }
        private string _billno;
        public string BillNo
        {
            get { return _billno; }
            set { _billno = value; }
        }
        /// <summary>
        /// BillDate and CreateTime are DateTime values, not strings, so an unset one holds
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _billdate;
        public DateTime BillDate
        {
            get { return _billdate; }
            set { _billdate = value; }
        }
        private int _billtypeid;
        public int BillTypeId
        {
            get { return _billtypeid; }
            set { _billtypeid = value; }
        }
        private int _billstatusid;
        public int BillStatusId
        {
            get { return _billstatusid; }
            set { _billstatusid = value; }
        }
        private Guid _stockinroomid;
        public Guid StockInRoomId
        {
            get { return _stockinroomid; }
            set { _stockinroomid = value; }
        }
        private Guid _supplierid;
        /// <summary>
        /// 供应商id
        /// </summary>
        public Guid SupplierId
        {
            get { return _supplierid; }
            set { _supplierid = value; }
        }
        /// <summary>
        /// OrderIdStr is rebuilt from OrderId on every read, so the two can never drift apart.
        /// </summary>
        private long _orderid;
        public long OrderId
        {
            get { return _orderid; }
            set { _orderid = value; }
        }
        /// <summary>
        /// This property has only a getter. A serializer that fills objects through setters skips
        /// it, and the value comes from OrderId instead.
        /// </summary>
        public string OrderIdStr
        {
            get { return OrderId.ToString(); }
        }
        private string _stockinremark;
        /// <summary>
        /// 备注
        /// </summary>
        public string StockInRemark
        {
            get { return _stockinremark; }
            set { _stockinremark = value; }
        }
        private string _createman;
        public string CreateMan
        {
            get { return _createman; }
            set { _createman = value; }
        }
        private DateTime _createtime;
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        private bool _release;
        /// <summary>
        /// 是否发布
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }
        private int _rowno;
        public int RowNo
        {
            get { return _rowno; }
            set { _rowno = value; }
        }
        /// <summary>
        /// StockInDetailRoomId is distinct from StockInRoomId in the header. Both are stored as
        /// given, and nothing makes them equal.
        /// </summary>
        private Guid _stockindetailroomid;
        /// <summary>
        /// 入库库房id
        /// </summary>
        public Guid StockInDetailRoomId
        {
            get { return _stockindetailroomid; }
            set { _stockindetailroomid = value; }
        }
        private long _stockindetailproductid;
        public long StockInDetailProductId
        {
            get { return _stockindetailproductid; }
            set { _stockindetailproductid = value; }
        }
        /// <summary>
        /// Like OrderIdStr, the Str properties have no setter and always reflect the current value
        /// of their long. For example, StockInDetailProductId 42 reads back as "42".
        /// </summary>
        public string StockInDetailProductIdStr
        {
            get { return StockInDetailProductId.ToString(); }
        }
        private long _spectid;
        /// <summary>
        /// 关联商品规格
        /// </summary>
        public long SpectId
        {
            get { return _spectid; }
            set { _spectid = value; }
        }
        public string SpectIdStr
        {
            get { return SpectId.ToString(); }
        }
        /// <summary>
        /// StockInQty and StockInPrice are independent decimals, and no member multiplies them into
        /// a line amount.
        /// </summary>
        private decimal _stockinqty;
        /// <summary>
        /// 商品数量
        /// </summary>
        public decimal StockInQty
        {
            get { return _stockinqty; }
            set { _stockinqty = value; }
        }
        private decimal _stockinprice;
        /// <summary>
        /// 商品价格
        /// </summary>
        public decimal StockInPrice
        {
            get { return _stockinprice; }
            set { _stockinprice = value; }
        }
        private string _stockindetailremark;
        /// <summary>
        /// 明细备注
        /// </summary>
        public string StockInDetailRemark
        {
            get { return _stockindetailremark; }
            set { _stockindetailremark = value; }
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
        /// <summary>
        /// IsUnit, IsUnit1 and IsUnit2 are three separate flags. Nothing makes them exclusive, so
        /// more than one can be true at once.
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
        /// <summary>
        /// Conversion1 and Conversion2 hold the assigned decimals. Nothing checks them against
        /// Unit1Id and Unit2Id or guards against zero.
        /// </summary>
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
        private string _unitname;
        /// <summary>
        /// 基础单位名称
        /// </summary>
        public string UnitName
        {
            get { return _unitname; }
            set { _unitname = value; }
        }
        private string _unit1name;
        public string Unit1Name
        {
            get { return _unit1name; }
            set { _unit1name = value; }
        }
        private string _unit2name;
        public string Unit2Name
        {
            get { return _unit2name; }
            set { _unit2name = value; }
        }
        private string _roomname;
        public string RoomName
        {
            get { return _roomname; }
            set { _roomname = value; }
        }
        private string _productcode;
        public string ProductCode
        {
            get { return _productcode; }
            set { _productcode = value; }
        }
        private string _productname;
        public string ProductName
        {
            get { return _productname; }
            set { _productname = value; }
        }
        private string _imgname;
        public string ImgName
        {
            get { return _imgname; }
            set { _imgname = value; }
        }
        private long _categoryid;
        /// <summary>
        /// 入库品类Id
        /// </summary>
        public long CategoryId
        {
            get { return _categoryid; }
            set { _categoryid = value; }
        }
        public string CategoryIdStr
        {
            get { return CategoryId.ToString(); }
        }
        private string _modelnum;
        public string ModelNum
        {
            get { return _modelnum; }
            set { _modelnum = value; }
        }
        /// <summary>
        /// CostPrice and MarketPrice are stored separately from StockInPrice and are never compared
        /// with it.
        /// </summary>
        private decimal _costprice;
        /// <summary>
        /// 商品的成本
        /// </summary>
        public decimal CostPrice
        {
            get { return _costprice; }
            set { _costprice = value; }
        }
        private decimal _marketprice;
        public decimal MarketPrice
        {
            get { return _marketprice; }
            set { _marketprice = value; }
        }

        /// <summary>
        /// PoUnitId is its own long and has no Str companion, unlike UnitId, Unit1Id and Unit2Id.
        /// </summary>
        private long _poUnitId;

        public long PoUnitId
        {
            get { return _poUnitId; }
            set { _poUnitId = value; }
        }

        /// <summary>
        /// _conversionRelati has no initializer and starts as null. The lower-case conversionRelati
        /// property is its only accessor, so a serializer that goes by property names uses that
        /// lower-case spelling.
        /// </summary>
        private string _conversionRelati;/// 转换关系

        public string conversionRelati
        {
            get { return _conversionRelati; }
            set { _conversionRelati = value; }
        }

        #endregion
    }
}
