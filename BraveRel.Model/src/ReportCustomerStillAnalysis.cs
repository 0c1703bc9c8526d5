/*
 * Defines two plain data carriers for a customer report: CustomerStillAnalysis holds one result
 * row, and CustomerStillDTO holds the filter, paging and sort inputs for a request. Neither class
 * does anything beyond field-backed properties, so every value comes from whatever code fills
 * them, and nothing keeps related properties in step. Defaults come from field initialisers, so a
 * new instance starts with empty field-backed strings, zero numbers and a 1900-01-01 date rather
 * than nulls or DateTime.MinValue.
 */
using System;
using System.Data.SqlTypes;

namespace BraveRel.Model
{
    /// <summary>
    /// One report row. The typed date and day-count properties each have a separate string twin,
    /// such as CreateTimeStr and SinceLastVisitDayStr. Setting one never updates the other, so code
    /// that fills a row must set both if both are shown.
    /// </summary>
    public class CustomerStillAnalysis
    {
        public int NO { get { return this._NO; } set { this._NO = value; } }
        public string CountType { get { return this._CountType; } set { this._CountType = value; } }
        public decimal CountValue { get { return this._CountValue; } set { this._CountValue = value; } }
        public string CustomerName { get { return this._CustomerName; } set { this._CustomerName = value; } }
        public string LinkmanName { get { return this._LinkmanName; } set { this._LinkmanName = value; } }
        public string StaffName { get { return this._StaffName; } set { this._StaffName = value; } }
        public string Account { get { return this._Account; } set { this._Account = value; } }
        public string LevelName { get { return this._LevelName; } set { this._LevelName = value; } }
        public string AreaName { get { return this._AreaName; } set { this._AreaName = value; } }
        public string LinkmanPhone { get { return this._LinkmanPhone; } set { this._LinkmanPhone = value; } }
        public string StaffCommissionerName { get { return this._StaffCommissionerName; } set { this._StaffCommissionerName = value; } }
        public DateTime CreateTime { get { return this._CreateTime; } set { this._CreateTime = value; } }
        /// <summary>
        /// Auto-properties like this have no initialiser, so they start as null, unlike the
        /// field-backed strings, which start as string.Empty.
        /// </summary>
        public string CreateTimeStr { get; set; }
        public DateTime LatelyVisitTime { get { return this._LatelyVisitTime; } set { this._LatelyVisitTime = value; } }
        public string LatelyVisitTimeStr { get; set; }
        /// <summary>
        /// Plain stored value: it is not computed from LatelyVisitTime and the current date, so it
        /// is only as current as the code that set it.
        /// </summary>
        public int SinceLastVisitDay { get { return this._SinceLastVisitDay; } set { this._SinceLastVisitDay = value; } }
        public string SinceLastVisitDayStr { get; set; }
        public DateTime FirstOrderTime { get { return this._FirstOrderTime; } set { this._FirstOrderTime = value; } }
        public string FirstOrderTimeStr { get; set; }
        public DateTime LatelyOrderTime { get { return this._LatelyOrderTime; } set { this._LatelyOrderTime = value; } }
        public string LatelyOrderTimeStr { get; set; }
        public int SinceLastOrderDay { get { return this._SinceLastOrderDay; } set { this._SinceLastOrderDay = value; } }
        public string SinceLastOrderDayStr { get; set; }
        public int OrderVolume { get { return this._OrderVolume; } set { this._OrderVolume = value; } }
        public decimal OrderMoney { get { return this._OrderMoney; } set { this._OrderMoney = value; } }
        /// <summary>
        /// ReplaceOrderNumber and OneselfOrderNumber are independent counts; nothing here checks
        /// that they add up to OrderVolume.
        /// </summary>
        public int ReplaceOrderNumber { get { return this._ReplaceOrderNumber; } set { this._ReplaceOrderNumber = value; } }
        public int OneselfOrderNumber { get { return this._OneselfOrderNumber; } set { this._OneselfOrderNumber = value; } }

        private int _NO;
        private string _CountType = string.Empty;
        private decimal _CountValue;
        private string _CustomerName = string.Empty;
        private string _Account = string.Empty;
        private string _LevelName = string.Empty;
        private string _AreaName = string.Empty;
        private string _LinkmanName = string.Empty;
        private string _LinkmanPhone = string.Empty;
        private string _StaffName = string.Empty;
        private string _StaffCommissionerName = string.Empty;
        /// <summary>
        /// Convert.ToDateTime parses this text with the current culture each time an instance is
        /// created. The resulting 1900-01-01 lies inside the SQL Server datetime range, which
        /// starts in 1753.
        /// </summary>
        private DateTime _CreateTime = Convert.ToDateTime("1900-01-01");
        private DateTime _LatelyVisitTime = Convert.ToDateTime("1900-01-01");
        private int _SinceLastVisitDay;
        private DateTime _FirstOrderTime = Convert.ToDateTime("1900-01-01");
        private DateTime _LatelyOrderTime = Convert.ToDateTime("1900-01-01");
        private int _SinceLastOrderDay;
        private int _OrderVolume;
        private decimal _OrderMoney;
        private int _ReplaceOrderNumber;
        private int _OneselfOrderNumber;

    }

    /// <summary>
    /// Request parameters for the report. Guid fields start as Guid.Empty and the id-list strings
    /// as string.Empty, so an unset filter shows up as those values, never as null.
    /// </summary>
    public class CustomerStillDTO
    {
        public string Operate { get { return this._Operate; } set { this._Operate = value; } }
        public Guid ManufacturersId { get { return this._ManufacturersId; } set { this._ManufacturersId = value; } }
        public Guid QuarazoDataId { get { return this._QuarazoDataId; } set { this._QuarazoDataId = value; } }
        public DateTime StartTime { get { return this._StartTime; } set { this._StartTime = value; } }
        public DateTime EndTime { get { return this._EndTime; } set { this._EndTime = value; } }
        public string AreaIds { get { return this._AreaIds; } set { this._AreaIds = value; } }
        public string QuarazoStaffIds { get { return this._QuarazoStaffIds; } set { this._QuarazoStaffIds = value; } }
        public string StaffCommissionerIds { get { return this._StaffCommissionerIds; } set { this._StaffCommissionerIds = value; } }
        public string Query { get { return this._Query; } set { this._Query = value; } }
        public int PageIndex { get { return this._PageIndex; } set { this._PageIndex = value; } }
        public int PageCount { get { return this._PageCount; } set { this._PageCount = value; } }
        public string SortField { get { return this._SortField; } set { this._SortField = value; } }
        public string OrderBy { get { return this._OrderBy; } set { this._OrderBy = value; } }

        private string _Operate = string.Empty;
        private Guid _ManufacturersId = Guid.Empty;
        private Guid _QuarazoDataId = Guid.Empty;
        /// <summary>
        /// StartTime and EndTime default to the same date, so an untouched DTO describes a
        /// zero-length range, not an open one.
        /// </summary>
        private DateTime _StartTime = Convert.ToDateTime("1900-01-01");
        private DateTime _EndTime = Convert.ToDateTime("1900-01-01");
        private string _AreaIds = string.Empty;
        private string _QuarazoStaffIds = string.Empty;
        private string _StaffCommissionerIds = string.Empty;
        private string _Query = string.Empty;
        /// <summary>
        /// Defaults to the first page with ten rows when the caller never sets these; the setters
        /// accept any int, including zero or negative values.
        /// </summary>
        private int _PageIndex = 1;
        private int _PageCount = 10;
        private string _SortField = string.Empty;
        private string _OrderBy = string.Empty;
        /// <summary>
        /// These last three filters have no initialiser, so they default to 0; unlike the fields
        /// above, each is declared next to its property.
        /// </summary>
        private long _CustomerLevelId;
        public long CustomerLevelId { get { return this._CustomerLevelId; } set { this._CustomerLevelId = value; } }
        private int _VisitActive;
        public int VisitActive { get { return this._VisitActive; } set { this._VisitActive = value; } }
        private int _OrderActive;
        public int OrderActive { get { return this._OrderActive; } set { this._OrderActive = value; } }
    }
}
