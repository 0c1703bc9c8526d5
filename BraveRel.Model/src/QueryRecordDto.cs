/*
 * Holds one query: a Guid id, a plan id and a UniversalParamter.
 */
using System;

namespace BraveRel.Model
{
    public class QueryRecordDto
    {
        /// <summary>
        /// 厂家
        /// </summary>
        public Guid id { get; set; }
        /// <summary>
        /// 计划id
        /// </summary>
        public long planId { get; set; }
        public UniversalParamter param { get; set; }
        public QueryRecordDto()
        {
            // param starts non-null, so callers can set its members directly.
            param = new UniversalParamter();
        }
    }
}
