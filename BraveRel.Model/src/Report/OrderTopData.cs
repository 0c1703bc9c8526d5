/*
 * Top-ranking result: overall Price and OrderCount with per-group OrderTopItem entries keyed by
 * GroupKey.
 */
using System.Collections.Generic;

namespace BraveRel.Model.Report
{
    public class OrderTopData
    {
        public OrderTopData()
        {
            // Starts empty so callers can add items without a null check.
            Datas = new List<OrderTopItem>();
        }
        public decimal Price { get; set; }

        public int OrderCount { get; set; }
        public List<OrderTopItem> Datas { get; set; }
        
    }
    public class OrderTopItem
    {

        public string GroupKey { get; set; }
        public string GroupName { get; set; }
        public decimal SaleMoneys { get; set; }
        public int OrderCount { get; set; }


    }
}
