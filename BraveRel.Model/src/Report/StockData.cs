using BraveRel.Model;

namespace BraveRel.Model.Report
{
    /// <summary>
    /// One stock report row. LastStockDate is a string, not a DateTime, so an empty value and its
    /// display format are left to the producer.
    /// </summary>
    public class StockData
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int RowNum { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        public string ProductId { get; set; }

        /// <summary>
        /// 产品编码
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string ModelNum { get; set; }
        /// <summary>
        /// 分类
        /// </summary>
        public string CategoryName { get; set; }
        /// <summary>
        /// 销售单位
        /// </summary>
        public string UnitName { get; set; }
        /// <summary>
        /// 库存数量
        /// </summary>
        public decimal StockQty { get; set; }

        /// <summary>
        /// 实际数量
        /// </summary>
        public decimal FactQty { get; set; }
        /// <summary>
        /// 可用数量
        /// </summary>
        public decimal UsableQty { get; set; }

        /// <summary>
        /// 退供在途数
        /// </summary>
        public decimal InTransitQty { get; set; }

        /// <summary>
        /// 采购在途数
        /// </summary>
        public decimal PurchaseIntransitQty { get; set; }

        /// <summary>
        /// 采购价
        /// </summary>
        public decimal CostPrice { get; set; }
        /// <summary>
        /// 库存金额
        /// </summary>
        public decimal StockMoneys { get; set; }

        /// <summary>
        /// 实际额
        /// </summary>
        public decimal FactMoneys { get; set; }
        /// <summary>
        /// 可用额
        /// </summary>
        public decimal UsableMoneys { get; set; }

        /// <summary>
        /// 退供在途额
        /// </summary>
        public decimal InTransitMoneys { get; set; }

        /// <summary>
        /// 采购在途额
        /// </summary>
        public decimal PurchaseIntransitMoneys { get; set; }
        /// <summary>
        /// 月出库数量
        /// </summary>
        public decimal OrderQty { get; set; }
        /// <summary>
        /// 月销售额
        /// </summary>
        public decimal SaleMoneys { get; set; }
        /// <summary>
        /// 产品状态
        /// </summary>
        public string ProductState { get; set; }
        /// <summary>
        /// 最新入库日期
        /// </summary>
        public string LastStockDate { get; set; }
        /// <summary>
        /// CategoryId and MultipleCategoryId sit next to CategoryName for filtering; SpecNames and
        /// ProductImg are display-only.
        /// </summary>
        public string CategoryId { get; set; }
        public string MultipleCategoryId { get; set; }
        public string SpecNames { get; set; }
        public string ProductImg { get; set; }
    }
}
