/*
 * Defines the row and request types for a promotion overview report. PromotionOverviewAnalysis
 * carries activity and overall order totals plus counts per promotion kind. PromotionOverviewDTO
 * carries the date range, two numeric selectors, paging and sorting, with no area, staff or
 * customer filters. Both are plain property bags whose values are set entirely by the code that
 * fills them.
 */
using System;
using System.Data.SqlTypes;

namespace BraveRel.Model
{
    /// <summary>
    /// Counts and money are stored separately, with no derived members. PromotionCount is not
    /// computed from the four per-kind counts, and DiscountRate is not computed from
    /// ActivityDiscountMoney and ActivityOrderMoney.
    /// </summary>
    public class PromotionOverviewAnalysis
    {
        public int NO { get { return this._NO; } set { this._NO = value; } }
        public string CountType { get { return this._CountType; } set { this._CountType = value; } }
        public decimal CountValue { get { return this._CountValue; } set { this._CountValue = value; } }
        public decimal ActivityOrderMoney { get { return this._ActivityOrderMoney; } set { this._ActivityOrderMoney = value; } }
        public int ActivityOrderVolume { get { return this._ActivityOrderVolume; } set { this._ActivityOrderVolume = value; } }
        public decimal ActivityDiscountMoney { get { return this._ActivityDiscountMoney; } set { this._ActivityDiscountMoney = value; } }
        public decimal OldOrderMoney { get { return this._OldOrderMoney; } set { this._OldOrderMoney = value; } }
        public decimal OrderMoney { get { return this._OrderMoney; } set { this._OrderMoney = value; } }
        public int OrderVolume { get { return this._OrderVolume; } set { this._OrderVolume = value; } }
        public int OrderPromotionCount { get { return this._OrderPromotionCount; } set { this._OrderPromotionCount = value; } }
        public int ProductPromotionCount { get { return this._ProductPromotionCount; } set { this._ProductPromotionCount = value; } }
        public int CombinPromotionCount { get { return this._CombinPromotionCount; } set { this._CombinPromotionCount = value; } }
        public int CouponPromotionCount { get { return this._CouponPromotionCount; } set { this._CouponPromotionCount = value; } }
        public int PromotionCount { get { return this._PromotionCount; } set { this._PromotionCount = value; } }
        /// <summary>
        /// Stored as given: ActivityDiscountMoney 50 against ActivityOrderMoney 500 does not by
        /// itself set this to 0.1.
        /// </summary>
        public decimal DiscountRate { get { return this._DiscountRate; } set { this._DiscountRate = value; } }

        private int _NO;
        private string _CountType = string.Empty;
        private decimal _CountValue;
        private decimal _ActivityOrderMoney;
        private int _ActivityOrderVolume;
        private decimal _ActivityDiscountMoney;
        private decimal _OldOrderMoney;
        private decimal _OrderMoney;
        private int _OrderVolume;
        private int _OrderPromotionCount;
        private int _ProductPromotionCount;
        private int _CombinPromotionCount;
        private int _CouponPromotionCount;
        private int _PromotionCount;
        private decimal _DiscountRate;

    }

    /// <summary>
    /// Request shape for the overview. FilterType and GroupType are plain ints, and this class does
    /// not define what their values mean.
    /// </summary>
    public class PromotionOverviewDTO
    {
        public string Operate { get { return this._Operate; } set { this._Operate = value; } }
        public Guid QuarazoDataId { get { return this._QuarazoDataId; } set { this._QuarazoDataId = value; } }
        public DateTime StartTime { get { return this._StartTime; } set { this._StartTime = value; } }
        public DateTime EndTime { get { return this._EndTime; } set { this._EndTime = value; } }
        public int FilterType { get { return this._FilterType; } set { this._FilterType = value; } }
        public int GroupType { get { return this._GroupType; } set { this._GroupType = value; } }
        public int PageIndex { get { return this._PageIndex; } set { this._PageIndex = value; } }
        public int PageCount { get { return this._PageCount; } set { this._PageCount = value; } }
        public string SortField { get { return this._SortField; } set { this._SortField = value; } }
        public string OrderBy { get { return this._OrderBy; } set { this._OrderBy = value; } }

        private string _Operate = string.Empty;
        private Guid _QuarazoDataId = Guid.Empty;
        /// <summary>
        /// Both dates default to 1900-01-01, parsed from text with the current culture when an
        /// instance is constructed.
        /// </summary>
        private DateTime _StartTime = Convert.ToDateTime("1900-01-01");
        private DateTime _EndTime = Convert.ToDateTime("1900-01-01");
        /// <summary>
        /// Unlike the other numeric fields, these two have non-zero initialisers, 30 and 10. A
        /// request that never sets them still carries those values rather than 0.
        /// </summary>
        private int _FilterType = 30;
        private int _GroupType = 10;
        /// <summary>
        /// Page 1 with 10 rows unless set; the setters accept any int.
        /// </summary>
        private int _PageIndex = 1;
        private int _PageCount = 10;
        private string _SortField = string.Empty;
        private string _OrderBy = string.Empty;
    }
}
