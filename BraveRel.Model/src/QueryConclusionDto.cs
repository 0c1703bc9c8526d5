using System;

namespace BraveRel.Model
{
    /// <summary>
    /// VisitConclusion查询参数
    /// </summary>
    public class QueryConclusionDto
    {
        /// <summary>
        /// Creates param up front so callers can set paging or filter values on it without a null
        /// check.
        /// </summary>
        public QueryConclusionDto()
        {
            this.param = new UniversalParamter();
        }
        /// <summary>
        /// VisitConclusion Id
        /// </summary>
        public Guid id { get; set; }
        /// <summary>
        /// VisaitRecord 会谈记录Id
        /// </summary>
        public Guid recordId { get; set; }

        /// <summary>
        /// 拜访结论查询参数
        /// </summary>
        public UniversalParamter param { get; set; }
    }
}
