/*
 * Gathers the inputs of a customer-behavior query, with the same members and defaults as the
 * activity query object. These are owning company and data ids, start and end dates, customer
 * level, id lists for areas, staff and commissioners, free text, visit and order activity levels,
 * paging and sorting. Each property passes straight through to its field with no checks. An unset
 * object therefore requests page 1 of 10 rows, both dates on 1900-01-01, empty Guids and empty
 * strings.
 */
using System;

namespace BraveRel.Model {
    public class CustomerBehaviorDTO {
        private string _Operate = string.Empty;
        /// <summary>
        /// 替代公司ID
        /// </summary>
        private Guid _ManufacturersId = Guid.Empty;
        /// <summary>
        /// 归属方ID
        /// </summary>
        private Guid _QuarazoDataId = Guid.Empty;

        /// <summary>
        /// Start and end both begin at the same parsed 1900-01-01, so an object whose range was
        /// never set spans a single day.
        /// </summary>
        private DateTime _StartTime = Convert.ToDateTime("1900-01-01");

        private DateTime _EndTime = Convert.ToDateTime("1900-01-01");

        /// <summary>
        /// Level id 0 is the starting value; its effect as a filter is decided by the consumer.
        /// </summary>
        private long _CustomerLevelId = 0;

        /// <summary>
        /// Area, staff and commissioner ids each arrive as one string; this class neither splits
        /// nor checks them.
        /// </summary>
        private string _AreaIds = string.Empty;

        private string _QuarazoStaffIds = string.Empty;

        private string _StaffCommissionerIds = string.Empty;

        private string _Query = string.Empty;

        /// <summary>
        /// Any int is kept for page index and size, so 0 or a negative number reaches the consumer
        /// unchanged.
        /// </summary>
        private int _PageIndex = 1;

        private int _PageCount = 10;

        /// <summary>
        /// SortField and OrderBy are free strings with empty defaults; accepted values are decided
        /// where the query is built.
        /// </summary>
        private string _SortField = string.Empty;

        private string _OrderBy = string.Empty;

        /// <summary>
        /// 拜访活跃度
        /// </summary>
        private int _VisitActive = 0;

        /// <summary>
        /// 订单活跃度
        /// </summary>
        private int _OrderActive = 0;




        /// <summary>
        /// 排序方式
        /// </summary>
        public string OrderBy {
            get { return _OrderBy; }
            set { _OrderBy = value; }
        }

        /// <summary>
        /// 排序字段
        /// </summary>
        public string SortField {
            get { return _SortField; }
            set { _SortField = value; }
        }

        /// <summary>
        /// 每页记录数
        /// </summary>
        public int PageCount {
            get { return _PageCount; }
            set { _PageCount = value; }
        }

        /// <summary>
        /// 页码
        /// </summary>
        public int PageIndex {
            get { return _PageIndex; }
            set { _PageIndex = value; }
        }

        /// <summary>
        /// 客户级别ID
        /// </summary>
        public long CustomerLevelId {
            get { return _CustomerLevelId; }
            set { _CustomerLevelId = value; }
        }


        /// <summary>
        /// 区域IDs可为空
        /// </summary>
        public string AreaIds {
            get { return _AreaIds; }
            set { _AreaIds = value; }
        }

        /// <summary>
        /// 员工IDs可为空
        /// </summary>
        public string QuarazoStaffIds {
            get { return _QuarazoStaffIds; }
            set { _QuarazoStaffIds = value; }
        }

        /// <summary>
        /// 拜访活跃度
        /// </summary>
        public int VisitActive {
            // A plain int with default 0; its valid levels are not defined in this class.
            get { return _VisitActive; }
            set { _VisitActive = value; }
        }


        /// <summary>
        /// 结束日期，查询务必指定该参数与StartTime
        /// </summary>
        public DateTime EndTime {
            get {
                return _EndTime;
            }
            // Kept as given; no comparison with StartTime happens here.
            set {
                _EndTime = value;
            }
        }
        /// <summary>
        /// 开始日期，查询务必指定该参数与EndTime
        /// </summary>
        public DateTime StartTime {
            get {
                return _StartTime;
            }
            set {
                _StartTime = value;
            }
        }

        /// <summary>
        /// 订单活跃度
        /// </summary>
        public int OrderActive {
            get { return _OrderActive; }
            set { _OrderActive = value; }
        }
        /// <summary>
        /// 查询条件
        /// </summary>
        public string Query {
            get {
                return _Query;
            }
            set {
                _Query = value;
            }
        }

        /// <summary>
        /// 替代公司ID
        /// </summary>
        public Guid ManufacturersId {
            get {
                return _ManufacturersId;
            }
            set {
                _ManufacturersId = value;
            }
        }

        /// <summary>
        /// 归属方ID
        /// </summary>
        public Guid QuarazoDataId {
            get {
                return _QuarazoDataId;
            }
            set {
                _QuarazoDataId = value;
            }
        }

        /// <summary>
        /// 操作
        /// </summary>
        public string Operate {
            get {
                return _Operate;
            }
            set {
                _Operate = value;
            }
        }

        /// <summary>
        /// 服务商ids
        /// </summary>
        public string StaffCommissionerIds {
            get {
                return _StaffCommissionerIds;
            }
            set {
                _StaffCommissionerIds = value;
            }
        }
    }
}
