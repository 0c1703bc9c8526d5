/*
 * Defines a visit-plan query keyed by a date string and a plan id, plus a VisitPlan subtype. The
 * subtype adds the customer's name, address, province, city and area codes, and the actual visit
 * time.
 */
using System;

namespace BraveRel.Model
{
    public class QueryPlanDto
    {
        /// <summary>
        /// 拜访时间 格式 2020-12-12
        /// </summary>
        public string visitTime { get; set; }
        /// <summary>
        /// 计划id
        /// </summary>
        public long id { get; set; }
        public UniversalParamter param { get; set; }
        public QueryPlanDto()
        {
            // param is created here, so a new query can be filled in without a null check.
            param = new UniversalParamter();
        }
    }
    public class VisitPlanModel : VisitPlan
    {
        ///<summary>
        ///客户名称
        ///</summary>
        public string CustomerName { get; set; }
        ///<summary>
        ///经销商地址
        ///</summary>
        public string CustomerAddress { get; set; }
        /// <summary>
        /// Province, city and area are held as integer codes, not names.
        /// </summary>
        public Int32 CustomerProvince { get; set; }
        public Int32 CustomerCity { get; set; }
        public Int32 CustomerArea { get; set; }
        public DateTime RealVisitTime { get; set; }
    }
}
