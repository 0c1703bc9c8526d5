using System;

namespace BraveRel.Model
{
    /// <summary>
    ///拜访统计折线图搜索参数
    /// </summary>
    public class VisitChartDto
    {
        /// <summary>
        ///时间(年，月，周，日) 
        /// </summary>
        public string Time { get; set; }

        /// <summary>
        /// 拜访量
        /// </summary>
        public int Count { get; set; }
    }

    /// <summary>
    ///拜访客户搜索参数
    /// </summary>
    public class VisitRankDto
    {
        /// <summary>
        /// Customer being ranked. Count is that customer's number of visits.
        /// </summary>
        public Guid CustomerId { get; set; }
        /// <summary>
        /// 客户账号
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 拜访量
        /// </summary>
        public int Count { get; set; }
    }

    /// <summary>
    ///经销商拜访客户搜索参数
    /// </summary>
    public class AgencyVisitRankDto
    {
        /// <summary>
        /// Affiliation the ranked customer belongs to. AreaName is its region text.
        /// </summary>
        public Guid AffiliationId { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// 拜访量
        /// </summary>
        public int Count { get; set; }
        /// <summary>
        /// 所属区域
        /// </summary>
        public string AreaName { get; set; }
    }
}
