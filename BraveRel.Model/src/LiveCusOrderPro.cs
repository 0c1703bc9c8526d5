/*
 * Flat row of an order id, CusWXName, a product id and name, and a creation time.
 */
using System;

namespace BraveRel.Model
{
    public class LiveCusOrderPro
    {
        public long OrderId { get; set; }
        public string CusWXName { get; set; }
        public long ProductId { get; set; }
        public string ProductName { get; set; }
        public DateTime CreateTime { get; set; }
    }
}
