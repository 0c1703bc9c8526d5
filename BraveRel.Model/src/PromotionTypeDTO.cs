/*
 * Holds the same filter, sort and paging values as PromotionActivityDTO, without the free-text
 * query string, as a plain mutable object. Each property only passes through to its own field,
 * with no validation and no dependence between members. An untouched instance has empty strings,
 * Guid.Empty, equal placeholder start and end times, and paging at index 1 with count 10.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// promotionactivity实体类.
    /// (属性说明自动提取数据库字段的描述信息)
    /// </summary> 
    public class PromotionTypeDTO
    {
        #region Model

        private Guid _QuarazoDataId = Guid.Empty;
        public Guid QuarazoDataId
        {
            get { return _QuarazoDataId; }
            set { _QuarazoDataId = value; }
        }

        /// <summary>
        /// Empty by default; the value is stored as given and is not checked against any fixed set
        /// of operations.
        /// </summary>
        private string _Operate = string.Empty;

        public string Operate
        {
            get { return _Operate; }
            set { _Operate = value; }
        }

        /// <summary>
        /// Both times are parsed from the same fixed string under the current culture at
        /// construction, so they start equal, and no rule keeps StartTime before EndTime.
        /// </summary>
        private DateTime _StartTime = Convert.ToDateTime("1900-01-01");
        private DateTime _EndTime = Convert.ToDateTime("1900-01-01");
        private string _AreaIds = string.Empty;
        /// <summary>
        /// The index starts at 1 rather than 0, and the count starts at 10. Neither is
        /// range-checked, so 0 or negative values pass through unchanged.
        /// </summary>
        private int _PageIndex = 1;
        private int _PageCount = 10;
        private string _SortField = string.Empty;
        private string _OrderBy = string.Empty;
        /// <summary>
        /// These filters keep the zero default of their types, so an unset filter and a filter
        /// explicitly set to 0 look the same to whatever reads this object.
        /// </summary>
        private int _PromotionType;
        private long _CustomerLevelId;
        private int _Category;

        public string OrderBy
        {
            get { return _OrderBy; }
            set { _OrderBy = value; }
        }

        public string SortField
        {
            get { return _SortField; }
            set { _SortField = value; }
        }
        public int PageCount
        {
            get { return _PageCount; }
            set { _PageCount = value; }
        }

        public int PageIndex
        {
            get { return _PageIndex; }
            set { _PageIndex = value; }
        }
        /// <summary>
        /// 客户级别
        /// </summary>
        public long CustomerLevelId
        {
            get { return _CustomerLevelId; }
            set { _CustomerLevelId = value; }
        }
        /// <summary>
        /// 地区
        /// </summary>
        public string AreaIds
        {
            get { return _AreaIds; }
            set { _AreaIds = value; }
        }
        /// <summary>
        /// 客户类型
        /// </summary>
        public int Category
        {
            get { return _Category; }
            set { _Category = value; }
        }
        /// <summary>
        /// PromotionType
        /// </summary>
        public int PromotionType
        {
            get { return _PromotionType; }
            set { _PromotionType = value; }
        }
        /// <summary>
        /// 查询截止时间
        /// </summary>
        public DateTime EndTime
        {
            set { _EndTime = value; }
            get { return _EndTime; }
        }
        /// <summary>
        /// 查询起始时间
        /// </summary>
        public DateTime StartTime
        {
            set { _StartTime = value; }
            get { return _StartTime; }
        }

        #endregion Model
    }
}
