/*
 * Extends VisitConclusion with customer name, address parts, head image and parent id, adding
 * auto-properties only and no logic.
 */
using System;

namespace BraveRel.Model
{
    public class VisitConclusionModel : VisitConclusion
    {
        public string CustomerName { get; set; }
        //为推荐客户--地址信息
        public string CustomerAddress { get; set; }
        public int CustomerProvince { get; set; }
        public int CustomerCity { get; set; }
        public int CustomerArea { get; set; }

        public string HeadImg { get; set; }
        public Guid CustomerParentId { get; set; }
    }
}
