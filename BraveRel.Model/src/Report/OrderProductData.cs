/*
 * One order line for product reports: the order by id, number and creation time, the customer with
 * area and level names, and the product with code, name, image, label, brand, category and spec,
 * then its price, quantity, sale money and gross profit.
 */
using System;



namespace BraveRel.Model.Report
{
    public class OrderProductData
    {
        public string OrderId { get; set; }

        public string OrderNo { get; set; }

        public DateTime CreateTime { get; set; }

        public string CustomerId { get; set; }

        public string CustomerName { get; set; }
        public string AreaName { get; set; }
        public string LevelName { get; set; }
        public string ModelNum { get; set; }
        public string ProductId { get; set; }
        public string ProductCode { get; set; }
        public string ProductName { get; set; }
        public string ProductImg { get; set; }
        public string LabelName { get; set; }
        public string BrandName { get; set; }

        public string CategoryName { get; set; }

        public decimal Price { get; set; }

        public decimal Quantity { get; set; }

        public decimal SaleMoneys { get; set; }
        public decimal GrossProfit { get; set; }
        public string UnitName { get; set; }

        public string LabelId { get; set; }

        public string CategoryId { get; set; }
        /// <summary>
        /// MultipleCategoryId is kept apart from CategoryId as a second string.
        /// </summary>
        public string MultipleCategoryId { get; set; }
        public string SpecNames { get; set; }
    }
}
