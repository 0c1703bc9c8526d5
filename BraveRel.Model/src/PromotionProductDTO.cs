/*
 * Carries query and paging options for promotion product lists: sort text, page size and number,
 * activity and date limits, area and category filters, customer level and id, brand, label and an
 * operation name. Every property wraps a field that starts with a default: empty strings, zero
 * ids, Guid.Empty, page 1 of 10 rows and 1900-01-01 dates. A new instance therefore needs only the
 * filters a caller cares about.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 促销产品传输实体
    /// </summary>
    public class PromotionProductDTO
    {
        private string _OrderBy = string.Empty;
        /// <summary>
        /// 排序
        /// </summary>
        public string OrderBy { get { return _OrderBy; } set { _OrderBy = value; } }

        private string _SortField = string.Empty;
        /// <summary>
        /// 排序字段
        /// </summary>
        public string SortField { get { return _SortField; } set { _SortField = value; } }

        /// <summary>
        /// The defaults of 10 rows and page 1 apply when a caller sets neither; no check rejects
        /// zero or negative values.
        /// </summary>
        private int _PageCount = 10;
        /// <summary>
        /// 每页记录数
        /// </summary>
        public int PageCount { get { return _PageCount; } set { _PageCount = value; } }

        private int _PageIndex = 1;
        /// <summary>
        /// 当前页数
        /// </summary>
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }

        /// <summary>
        /// Guid.Empty means no activity id has been set.
        /// </summary>
        private Guid _QuarazoDataId = Guid.Empty;
        /// <summary>
        /// 活动创作ID
        /// </summary>
        public Guid QuarazoDataId
        {
            get { return _QuarazoDataId; }
            set { _QuarazoDataId = value; }
        }

        /// <summary>
        /// Convert.ToDateTime parses the text each time an instance is created, giving midnight of
        /// that day as the unset start time; EndTime starts the same way.
        /// </summary>
        private DateTime _StartTime = Convert.ToDateTime("1900-01-01");
        /// <summary>
        /// 活动开始时间
        /// </summary>
        public DateTime StartTime
        {
            get { return _StartTime; }
            set { _StartTime = value; }
        }

        private DateTime _EndTime = Convert.ToDateTime("1900-01-01");
        /// <summary>
        /// 活动结束时间
        /// </summary>
        public DateTime EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }

        /// <summary>
        /// 管理区域
        /// </summary>
        private string _AreaIds = string.Empty;
        public string AreaIds
        {
            get { return _AreaIds; }
            set { _AreaIds = value; }
        }

        /// <summary>
        /// 产品类别IDS
        /// </summary>
        private string _CategoryWhere = string.Empty;
        public string CategoryWhere
        {
            get { return _CategoryWhere; }
            set { _CategoryWhere = value; }
        }

        /// <summary>
        /// Defaults to 0 when no customer level is given.
        /// </summary>
        private long _CustomerLevelId;
        /// <summary>
        /// 客户等级
        /// </summary>
        public long CustomerLevelId
        {
            get { return _CustomerLevelId; }
            set { _CustomerLevelId = value; }
        }

        private Guid _CustomerId = Guid.Empty;
        /// <summary>
        /// 客户ID
        /// </summary>
        public Guid CustomerId
        {
            get { return _CustomerId; }
            set { _CustomerId = value; }
        }

        /// <summary>
        /// BrandId and LabelId each hold one long, defaulting to 0.
        /// </summary>
        private long _BrandId;
        /// <summary>
        /// 品牌IDS
        /// </summary>
        public long BrandId { get { return _BrandId; } set { _BrandId = value; } }

        private long _LabelId;
        /// <summary>
        /// 产品标签IDS
        /// </summary>
        public long LabelId
        {
            get { return _LabelId; }
            set { _LabelId = value; }
        }

        /// <summary>
        /// Free text with no parsing here; defaults to an empty string.
        /// </summary>
        private string _Operate = string.Empty;
        /// <summary>
        /// 操作：Serach ：查询
        /// </summary>
        public string Operate { get { return _Operate; } set { _Operate = value; } }
    }
}
