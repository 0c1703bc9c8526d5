/*
 * Holds the query parameters for a distribution analysis request: a team id, a start and end time,
 * area and customer id strings, a grouping type, paging and sort settings, filter and operation
 * fields, and a staff-view switch. Each property only reads or writes its backing field, with no
 * validation, so whatever the caller sets is passed on unchanged.
 */
using System;

namespace BraveRel.Model
{
    public class DistributionAnalysisDTO
    {

        private Guid _QuarazoDataId = Guid.Empty;
        public Guid QuarazoDataId
        {
            set { _QuarazoDataId = value; }
            get { return _QuarazoDataId; }
        }
        /// <summary>
        /// Both ends of the time window start as 1900-01-01, not DateTime.MinValue, so code that
        /// checks whether a window was supplied must compare against that date.
        /// </summary>
        private DateTime _StartTime = Convert.ToDateTime("1900-01-01");
        public DateTime StartTime
        {
            set { _StartTime = value; }
            get { return _StartTime; }
        }
        private DateTime _EndTime = Convert.ToDateTime("1900-01-01");
        public DateTime EndTime
        {
            set { _EndTime = value; }
            get { return _EndTime; }
        }
        /// <summary>
        /// The id lists are plain strings that default to empty rather than null, so an unset
        /// filter reads as "".
        /// </summary>
        private string _AreaIds = string.Empty;
        public string AreaIds
        {
            set { _AreaIds = value; }
            get { return _AreaIds; }
        }
        private string _CustomerIds = string.Empty;
        public string CustomerIds
        {
            set { _CustomerIds = value; }
            get { return _CustomerIds; }
        }
        /// <summary>
        /// GroupType and FilterType default to 0; no range is checked, so any int reaches the
        /// consumer.
        /// </summary>
        private int _GroupType = 0;
        public int GroupType
        {
            set { _GroupType = value; }
            get { return _GroupType; }
        }

        /// <summary>
        /// Paging defaults to page index 1 with 10 rows per page; zero or negative values set by a
        /// caller are stored as given.
        /// </summary>
        private int _PageIndex = 1;
        public int PageIndex
        {
            set { _PageIndex = value; }
            get { return _PageIndex; }
        }
        private int _PageCount = 10;
        public int PageCount
        {
            set { _PageCount = value; }
            get { return _PageCount; }
        }
        /// <summary>
        /// Sort field and direction are free text defaulting to empty, and nothing here restricts
        /// them to known column names or directions.
        /// </summary>
        private string _SortField = string.Empty;
        public string SortField
        {
            set { _SortField = value; }
            get { return _SortField; }
        }
        private string _OrderBy = string.Empty;
        public string OrderBy
        {
            set { _OrderBy = value; }
            get { return _OrderBy; }
        }
        /// <summary>
        /// 筛选类型
        /// </summary>
        private int _FilterType = 0;
        public int FilterType
        {
            set { _FilterType = value; }
            get { return _FilterType; }
        }

        /// <summary>
        /// 操作方式
        /// </summary>
        private string _Operate = string.Empty;
        public string Operate
        {
            set { _Operate = value; }
            get { return _Operate; }
        }

        /// <summary>
        /// StaffUserId defaults to Guid.Empty and IsStaffView to false, so a request that never
        /// sets them carries no staff context.
        /// </summary>
        private Guid _StaffUserId = Guid.Empty;

        public Guid StaffUserId
        {
            get { return _StaffUserId; }
            set { _StaffUserId = value; }
        }

        private bool _IsStaffView = false;
        public bool IsStaffView
        {
            get { return _IsStaffView; }
            set { _IsStaffView = value; }
        }
    }
}
