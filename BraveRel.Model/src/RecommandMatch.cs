/*
 * Defines three serializable data holders. One is a recommendation that links a product to a
 * recommended product and a unit for a manufacturer. The other two are a reconciliation statement
 * and its detail lines. RecommandMatch carries stored fields plus auto-properties for product,
 * unit, price and presale display data, which nothing here fills. ReconciliationData owns a
 * DetailList of ReconciliationDetail objects, each of which points back through ReconciliationId.
 * Nothing here checks that this id matches the parent's Id.
 */
using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    [Serializable]
    public class RecommandMatch
    {

        private long _id;

        private Guid _manufacturersid;

        private long _productid;

        /// <summary>
        /// Points to the product recommended for ProductId. Nothing here stops it from equalling
        /// ProductId.
        /// </summary>
        private long _recommandproductid;

        /// <summary>
        /// A long unit id with a read-only text twin. IsAllUnit, UnitName and Conversion further
        /// down are separate auto-properties, not derived from it.
        /// </summary>
        private long _unitid;

        /// <summary>
        /// A plain int sort position, and duplicates are accepted.
        /// </summary>
        private int _orderindex;

        private bool _release;

        private string _remark;

        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string IdStr
        {
            get { return this.Id.ToString(); }
        }

        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        public long ProductId
        {
            get { return _productid; }
            set { _productid = value; }
        }

        public string ProductIdStr
        {
            get { return this.ProductId.ToString(); }
        }

        public long RecommandProductId
        {
            get { return _recommandproductid; }
            set { _recommandproductid = value; }
        }

        public string RecommandProductIdStr
        {
            get { return this.RecommandProductId.ToString(); }
        }

        public long UnitId
        {
            get { return _unitid; }
            set { _unitid = value; }
        }

        public string UnitIdStr
        {
            get { return this.UnitId.ToString(); }
        }

        public int OrderIndex
        {
            get { return _orderindex; }
            set { _orderindex = value; }
        }

        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// The auto-properties from here down have no field above, and nothing in this class
        /// assigns them. Until they are set, strings stay null, decimals stay zero, flags stay
        /// false and PresellEndTime stays DateTime.MinValue.
        /// </summary>
        public string ProductName { get; set; }

        public string ModelNum { get; set; }

        public string ImgName { get; set; }

        public string SpecName { get; set; }

        public Guid ProductManufacturersId { get; set; }

        public Guid ProductCustomerId { get; set; }

        public decimal OrderPrice { get; set; }

        public string ProductImgUrl { get; set; }

        public bool IsAllUnit { get; set; }

        public string UnitName { get; set; }

        /// <summary>
        /// A Decimal factor with no check, so zero is stored like any other value.
        /// </summary>
        public decimal Conversion { get; set; }

        public bool IsSalesPresell { get; set; }

        public string PromotionName { get; set; }

        public bool IsAllowPriceName { get; set; }

        public DateTime PresellEndTime { get; set; }

        /// <summary>
        /// Formats PresellEndTime on every read with the "f" standard pattern, which is the long
        /// date plus the short time in the current culture. An unset time formats DateTime.MinValue
        /// instead of returning empty text.
        /// </summary>
        public string PresellEndTimeTxt { get { return this.PresellEndTime.ToString("f"); } }

        /// <summary>
        /// A Decimal with no range check. Nothing here keeps it within any bound.
        /// </summary>
        public decimal SoldPercent { get; set; }
    }


    /// <summary>
    /// Stores one reconciliation statement for a customer of a manufacturer: the opening and
    /// closing balances, the send, confirm and cancel times, a numeric state and type, who
    /// confirmed it, an IP address string, a remark and a Release flag.
    /// </summary>
    [Serializable]
    public class ReconciliationData
    {

        private long _id;

        private string _erpid;

        private Guid _manufacturersid;

        private Guid _customerid;

        private string _customecode;

        private string _customername;

        private string _customeraddress;

        private string _linkmanname;

        /// <summary>
        /// Kept as a string rather than a DateTime, so the check date is stored as given with no
        /// parsing or format check.
        /// </summary>
        private string _checkdate;

        private decimal _beginbalance;

        /// <summary>
        /// Stored alongside BeginBalance. Nothing here derives it from that balance or from the
        /// detail amounts.
        /// </summary>
        private decimal _endbalance;

        private DateTime _sendtime;

        private int _state;

        private string _confirmman;

        /// <summary>
        /// ConfirmTime, SendTime, CancelTime and CreateTime are plain DateTime values rather than
        /// nullable ones, so each stays DateTime.MinValue until assigned.
        /// </summary>
        private DateTime _confirmtime;

        private int _type;

        private DateTime _canceltime;

        private string _ipaddress;

        private string _remark;

        private DateTime _createtime;

        private bool _release;

        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string IdStr
        {
            get { return this.Id.ToString(); }
        }

        public string ERPId
        {
            get { return _erpid; }
            set { _erpid = value; }
        }

        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }

        public string CustomeCode
        {
            get { return _customecode; }
            set { _customecode = value; }
        }

        public string CustomerName
        {
            get { return _customername; }
            set { _customername = value; }
        }

        public string CustomerAddress
        {
            get { return _customeraddress; }
            set { _customeraddress = value; }
        }

        public string LinkmanName
        {
            get { return _linkmanname; }
            set { _linkmanname = value; }
        }

        public string CheckDate
        {
            get { return _checkdate; }
            set { _checkdate = value; }
        }

        public decimal BeginBalance
        {
            get { return _beginbalance; }
            set { _beginbalance = value; }
        }

        public decimal EndBalance
        {
            get { return _endbalance; }
            set { _endbalance = value; }
        }

        public DateTime SendTime
        {
            get { return _sendtime; }
            set { _sendtime = value; }
        }

        public int State
        {
            get { return _state; }
            set { _state = value; }
        }

        public string ConfirmMan
        {
            get { return _confirmman; }
            set { _confirmman = value; }
        }

        public DateTime ConfirmTime
        {
            get { return _confirmtime; }
            set { _confirmtime = value; }
        }

        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public DateTime CancelTime
        {
            get { return _canceltime; }
            set { _canceltime = value; }
        }

        public string IPAddress
        {
            get { return _ipaddress; }
            set { _ipaddress = value; }
        }

        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

        public string StaffName { get; set; }

        public string dorbeliaCustomerName { get; set; }

        /// <summary>
        /// Created along with the object, so a new instance has an empty list rather than null. The
        /// setter can still replace the list or set it to null.
        /// </summary>
        public List<ReconciliationDetail> DetailList { get; set; } = new List<ReconciliationDetail>();

        /// <summary>
        /// A plain int beside CountDownText. Nothing here derives the text from it.
        /// </summary>
        public int CountDownSecond { get; set; }

        /// <summary>
        /// Starts as a dash rather than null, until a caller assigns it.
        /// </summary>
        public string CountDownText { get; set; } = "-";
    }

    /// <summary>
    /// One line of a reconciliation statement: a bill date, a business type string, the before,
    /// after, back and receive amounts, and a summary.
    /// </summary>
    [Serializable]
    public class ReconciliationDetail
    {

        private long _id;

        /// <summary>
        /// A long link to a ReconciliationData Id, with a read-only text twin. Nothing here checks
        /// that the parent exists or that its DetailList contains this line.
        /// </summary>
        private long _reconciliationid;

        private DateTime _billdate;

        private string _businesstype;

        /// <summary>
        /// BeforeAmount and AfterAmount are stored separately. Nothing here computes AfterAmount
        /// from BeforeAmount and the back or receive amounts.
        /// </summary>
        private decimal _beforeamount;

        private decimal _afteramount;

        private decimal _backamount;

        private decimal _receiveamount;

        private string _summary;

        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string IdStr
        {
            get { return this.Id.ToString(); }
        }

        public long ReconciliationId
        {
            get { return _reconciliationid; }
            set { _reconciliationid = value; }
        }

        public string ReconciliationIdStr
        {
            get { return this.ReconciliationId.ToString(); }
        }

        public DateTime BillDate
        {
            get { return _billdate; }
            set { _billdate = value; }
        }

        public string BusinessType
        {
            get { return _businesstype; }
            set { _businesstype = value; }
        }

        public decimal BeforeAmount
        {
            get { return _beforeamount; }
            set { _beforeamount = value; }
        }

        public decimal AfterAmount
        {
            get { return _afteramount; }
            set { _afteramount = value; }
        }

        public decimal BackAmount
        {
            get { return _backamount; }
            set { _backamount = value; }
        }

        public decimal ReceiveAmount
        {
            get { return _receiveamount; }
            set { _receiveamount = value; }
        }

        public string Summary
        {
            get { return _summary; }
            set { _summary = value; }
        }
    }
}
