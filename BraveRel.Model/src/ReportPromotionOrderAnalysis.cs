/*
 * Defines the row and request types for a per-order promotion report. PromotionOrderAnalysis holds
 * one order's number, its state codes with their display names, the customer and sales names, the
 * payment and stock-out amounts and a discount breakdown. PromotionOrderDTO carries the filters,
 * paging and sorting for the request. Unlike the other report rows, PromotionOrderAnalysis sets
 * its string and date defaults in a constructor rather than in field initialisers, and its date
 * default is the SQL Server minimum instead of 1900-01-01.
 */
using System;
using System.Data.SqlTypes;

namespace BraveRel.Model
{
    /// <summary>
    /// One order row. Each state appears twice, as an int code (OrderState, PaymentState) and as a
    /// display string (OrderStateName, PaymentStateName). The pairs are independent properties, so
    /// changing a code leaves its name as it was.
    /// </summary>
    public class PromotionOrderAnalysis
    {
        public int NO { get { return this._NO; } set { this._NO = value; } }
        public string CountType { get { return this._CountType; } set { this._CountType = value; } }
        public decimal CountValue { get { return this._CountValue; } set { this._CountValue = value; } }
        public string OrderNo { get { return this._OrderNo; } set { this._OrderNo = value; } }
        public string PaymentStateName { get { return this._PaymentStateName; } set { this._PaymentStateName = value; } }
        public string OrderStateName { get { return this._OrderStateName; } set { this._OrderStateName = value; } }
        /// <summary>
        /// A separate string with no link to CreateTime; the constructor starts it as string.Empty.
        /// </summary>
        public string OrderNoTimeName { get { return this._OrderNoTimeName; } set { this._OrderNoTimeName = value; } }
        public string CustomerName { get { return this._CustomerName; } set { this._CustomerName = value; } }
        public string LinkmanName { get { return this._LinkmanName; } set { this._LinkmanName = value; } }
        public string SalesName { get { return this._SalesName; } set { this._SalesName = value; } }
        /// <summary>
        /// Starts at SqlDateTime.MinValue.Value, which is 1753-01-01, so an unset value still fits
        /// a SQL Server datetime column. This differs from the 1900-01-01 default used by the other
        /// report models.
        /// </summary>
        public DateTime CreateTime { get { return this._CreateTime; } set { this._CreateTime = value; } }
        public int PaymentState { get { return this._PaymentState; } set { this._PaymentState = value; } }
        public int OrderState { get { return this._OrderState; } set { this._OrderState = value; } }
        public decimal ReceivableMoney { get { return this._ReceivableMoney; } set { this._ReceivableMoney = value; } }
        public decimal ReceivedMoney { get { return this._ReceivedMoney; } set { this._ReceivedMoney = value; } }
        public decimal WaitReceiptMoney { get { return this._WaitReceiptMoney; } set { this._WaitReceiptMoney = value; } }
        public decimal WaitAffirmMoney { get { return this._WaitAffirmMoney; } set { this._WaitAffirmMoney = value; } }
        public decimal StockOutMoney { get { return this._StockOutMoney; } set { this._StockOutMoney = value; } }
        public decimal NotStockOutMoney { get { return this._NotStockOutMoney; } set { this._NotStockOutMoney = value; } }
        public decimal CouponFrontMoney { get { return this._CouponFrontMoney; } set { this._CouponFrontMoney = value; } }
        public decimal ManualUpdatePrice { get { return this._ManualUpdatePrice; } set { this._ManualUpdatePrice = value; } }
        public decimal SpecialPrice { get { return this._SpecialPrice; } set { this._SpecialPrice = value; } }
        public decimal CouponPrice { get { return this._CouponPrice; } set { this._CouponPrice = value; } }
        public decimal ProductDiscount { get { return this._ProductDiscount; } set { this._ProductDiscount = value; } }
        /// <summary>
        /// Compared with PromotionCustomerAnalysis, this row has no ProductReduced or AllReduced
        /// columns; each discount figure here is stored as given.
        /// </summary>
        public decimal AllDiscount { get { return this._AllDiscount; } set { this._AllDiscount = value; } }
        public decimal FirstOrderDerate { get { return this._FirstOrderDerate; } set { this._FirstOrderDerate = value; } }
        public decimal FirstOrderDiscount { get { return this._FirstOrderDiscount; } set { this._FirstOrderDiscount = value; } }
        public decimal CombinPromotion { get { return this._CombinPromotion; } set { this._CombinPromotion = value; } }
        public decimal BenefitMoney { get { return this._BenefitMoney; } set { this._BenefitMoney = value; } }
        /// <summary>
        /// Stored as given, not computed: BenefitMoney 30 and ReceivableMoney 300 do not by
        /// themselves set this to 0.1.
        /// </summary>
        public decimal DiscountRate { get { return this._DiscountRate; } set { this._DiscountRate = value; } }

        /// <summary>
        /// These fields have no initialisers. The constructor gives the strings string.Empty and
        /// CreateTime the SQL minimum, while the int and decimal fields keep the language default
        /// of 0.
        /// </summary>
        private int _NO;
        private string _CountType;
        private decimal _CountValue;
        private string _OrderNo;
        private string _OrderNoTimeName;
        private DateTime _CreateTime;
        private int _OrderState;
        private string _OrderStateName;
        private int _PaymentState;
        private string _PaymentStateName;
        private string _CustomerName;
        private string _LinkmanName;
        private string _SalesName;
        private decimal _ReceivableMoney;
        private decimal _ReceivedMoney;
        private decimal _WaitReceiptMoney;
        private decimal _WaitAffirmMoney;
        private decimal _StockOutMoney;
        private decimal _NotStockOutMoney;
        private decimal _CouponFrontMoney;
        private decimal _ManualUpdatePrice;
        private decimal _SpecialPrice;
        private decimal _CouponPrice;
        private decimal _ProductDiscount;
        private decimal _AllDiscount;
        private decimal _FirstOrderDerate;
        private decimal _FirstOrderDiscount;
        private decimal _CombinPromotion;
        private decimal _BenefitMoney;
        private decimal _DiscountRate;

        /// <summary>
        /// The only constructor, so every instance passes through it. A new string field added
        /// above starts as null unless it is also assigned here.
        /// </summary>
        public PromotionOrderAnalysis()
        {
            this._CountType = string.Empty;
            this._OrderNo = string.Empty;
            this._OrderNoTimeName = string.Empty;
            this._CreateTime = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            this._OrderStateName = string.Empty;
            this._PaymentStateName = string.Empty;
            this._CustomerName = string.Empty;
            this._LinkmanName = string.Empty;
            this._SalesName = string.Empty;
        }
    }

    /// <summary>
    /// Same members and defaults as PromotionCustomerDTO, but a separate type with no shared base,
    /// so a change to one request shape does not carry over to the other.
    /// </summary>
    public class PromotionOrderDTO
    {
        public string Operate { get { return this._Operate; } set { this._Operate = value; } }
        public Guid QuarazoDataId { get { return this._QuarazoDataId; } set { this._QuarazoDataId = value; } }
        public DateTime StartTime { get { return this._StartTime; } set { this._StartTime = value; } }
        public DateTime EndTime { get { return this._EndTime; } set { this._EndTime = value; } }
        public string AreaIds { get { return this._AreaIds; } set { this._AreaIds = value; } }
        public string QuarazoStaffIds { get { return this._QuarazoStaffIds; } set { this._QuarazoStaffIds = value; } }
        public Guid CustomerId { get { return this._CustomerId; } set { this._CustomerId = value; } }
        public int PageIndex { get { return this._PageIndex; } set { this._PageIndex = value; } }
        public int PageCount { get { return this._PageCount; } set { this._PageCount = value; } }
        public string SortField { get { return this._SortField; } set { this._SortField = value; } }
        public string OrderBy { get { return this._OrderBy; } set { this._OrderBy = value; } }

        private string _Operate = string.Empty;
        private Guid _QuarazoDataId = Guid.Empty;
        /// <summary>
        /// Request dates default to a parsed 1900-01-01, while the row type above defaults its date
        /// to 1753-01-01, so an untouched request date and an untouched row date differ.
        /// </summary>
        private DateTime _StartTime = Convert.ToDateTime("1900-01-01");
        private DateTime _EndTime = Convert.ToDateTime("1900-01-01");
        private string _AreaIds = string.Empty;
        private string _QuarazoStaffIds = string.Empty;
        private Guid _CustomerId = Guid.Empty;
        /// <summary>
        /// Page 1 with 10 rows unless set; the setters accept any int.
        /// </summary>
        private int _PageIndex = 1;
        private int _PageCount = 10;
        private string _SortField = string.Empty;
        private string _OrderBy = string.Empty;
        private long _CustomerLevelId;
        public long CustomerLevelId { get { return this._CustomerLevelId; } set { this._CustomerLevelId = value; } }
        /// <summary>
        /// OrderState and PaymentState default to 0; this class gives no meaning to particular
        /// numbers.
        /// </summary>
        private int _OrderState;
        public int OrderState { get { return this._OrderState; } set { this._OrderState = value; } }
        private int _PaymentState;
        public int PaymentState { get { return this._PaymentState; } set { this._PaymentState = value; } }
    }
}
