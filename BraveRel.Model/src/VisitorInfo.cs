/*
 * Pairs one visit date and its SKU count with the list of visited product entries.
 */
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// 来访记录 基于客户维度
    /// </summary>
    public class VisitorInfo
    {
        public string VisitDate { get; set; }
        public int VisitSKUQty { get; set; }
        public List<VisitProductData> ProductList { set; get; }
    }
}
