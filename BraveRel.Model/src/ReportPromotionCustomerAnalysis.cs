/*
 * Defines the row and request types for a per-customer promotion report. PromotionCustomerAnalysis
 * holds one customer's order count, payment amounts, stock-out amounts and a breakdown of discount
 * kinds, while PromotionCustomerDTO holds the date range, filters, paging and sorting. Both are
 * plain property bags with initialised backing fields, and no property is computed from another.
 */
using System;
using System.Data.SqlTypes;

namespace BraveRel.Model
{
    /// <summary>
    /// All money fields start at 0 and accept any decimal, including negatives. No relation among
    /// them is enforced; for instance, ReceivedMoney may exceed ReceivableMoney.
    /// </summary>
    public class PromotionCustomerAnalysis
    {
        public int NO { get { return this._NO; } set { this._NO = value; } }
        public string CountType { get { return this._CountType; } set { this._CountType = value; } }
        /// <summary>
        /// CountType and CountValue are a label-and-number pair stored apart from the row's other
        /// figures; which CountType strings occur is decided by the code that fills the row.
        /// </summary>
        public decimal CountValue { get { return this._CountValue; } set { this._CountValue = value; } }
        public string CustomerName { get { return this._CustomerName; } set { this._CustomerName = value; } }
        public string LinkmanName { get { return this._LinkmanName; } set { this._LinkmanName = value; } }
        public string StaffName { get { return this._StaffName; } set { this._StaffName = value; } }
        public int OrderVolume { get { return this._OrderVolume; } set { this._OrderVolume = value; } }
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
        public decimal ProductReduced { get { return this._ProductReduced; } set { this._ProductReduced = value; } }
        public decimal AllDiscount { get { return this._AllDiscount; } set { this._AllDiscount = value; } }
        public decimal AllReduced { get { return this._AllReduced; } set { this._AllReduced = value; } }
        public decimal FirstOrderDerate { get { return this._FirstOrderDerate; } set { this._FirstOrderDerate = value; } }
        public decimal FirstOrderDiscount { get { return this._FirstOrderDiscount; } set { this._FirstOrderDiscount = value; } }
        public decimal CombinPromotion { get { return this._CombinPromotion; } set { this._CombinPromotion = value; } }
        public decimal BenefitMoney { get { return this._BenefitMoney; } set { this._BenefitMoney = value; } }
        /// <summary>
        /// Stored as given: BenefitMoney 20 on ReceivableMoney 200 does not by itself make this
        /// 0.1.
        /// </summary>
        public decimal DiscountRate { get { return this._DiscountRate; } set { this._DiscountRate = value; } }

        private int _NO;
        private string _CountType = string.Empty;
        private decimal _CountValue;
        private string _CustomerName = string.Empty;
        private string _LinkmanName = string.Empty;
        private string _StaffName = string.Empty;
        private int _OrderVolume;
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
        private decimal _ProductReduced;
        private decimal _AllDiscount;
        private decimal _AllReduced;
        private decimal _FirstOrderDerate;
        private decimal _FirstOrderDiscount;
        private decimal _CombinPromotion;
        private decimal _BenefitMoney;
        private decimal _DiscountRate;

    }

    /// <summary>
    /// Request shape for the report. Compared with CustomerStillDTO, it filters by a single
    /// CustomerId Guid and by order and payment state, and it has no ManufacturersId,
    /// StaffCommissionerIds, Query or visit and order activity filters.
    /// </summary>
    public class PromotionCustomerDTO
    {
        public string Operate { get { return this._Operate; } set { this._Operate = value; } }
        public Guid QuarazoDataId { get { return this._QuarazoDataId; } set { this._QuarazoDataId = value; } }
        public DateTime StartTime { get { return this._StartTime; } set { this._StartTime = value; } }
        public DateTime EndTime { get { return this._EndTime; } set { this._EndTime = value; } }
        public string AreaIds { get { return this._AreaIds; } set { this._AreaIds = value; } }
        public string QuarazoStaffIds { get { return this._QuarazoStaffIds; } set { this._QuarazoStaffIds = value; } }
        /// <summary>
        /// Guid.Empty by default, which is the value an unset customer filter carries.
        /// </summary>
        public Guid CustomerId { get { return this._CustomerId; } set { this._CustomerId = value; } }
        public int PageIndex { get { return this._PageIndex; } set { this._PageIndex = value; } }
        public int PageCount { get { return this._PageCount; } set { this._PageCount = value; } }
        public string SortField { get { return this._SortField; } set { this._SortField = value; } }
        public string OrderBy { get { return this._OrderBy; } set { this._OrderBy = value; } }

        private string _Operate = string.Empty;
        private Guid _QuarazoDataId = Guid.Empty;
        /// <summary>
        /// Both dates default to the same 1900-01-01 value, which Convert.ToDateTime parses with
        /// the current culture on every construction.
        /// </summary>
        private DateTime _StartTime = Convert.ToDateTime("1900-01-01");
        private DateTime _EndTime = Convert.ToDateTime("1900-01-01");
        private string _AreaIds = string.Empty;
        private string _QuarazoStaffIds = string.Empty;
        private Guid _CustomerId = Guid.Empty;
        /// <summary>
        /// Defaults to page 1 with 10 rows. The setters accept any int, so zero or negative paging
        /// values pass through unchanged.
        /// </summary>
        private int _PageIndex = 1;
        private int _PageCount = 10;
        private string _SortField = string.Empty;
        private string _OrderBy = string.Empty;
        private long _CustomerLevelId;
        public long CustomerLevelId { get { return this._CustomerLevelId; } set { this._CustomerLevelId = value; } }
        /// <summary>
        /// OrderState and PaymentState are ints with no initialiser, so they default to 0; this
        /// class does not define which state each number stands for.
        /// </summary>
        private int _OrderState;
        public int OrderState { get { return this._OrderState; } set { this._OrderState = value; } }
        private int _PaymentState;
        public int PaymentState { get { return this._PaymentState; } set { this._PaymentState = value; } }
    }
}
