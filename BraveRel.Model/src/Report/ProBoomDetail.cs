using System;
using BraveRel.Model;

namespace BraveRel.Model.Report
{
    /// <summary>
    /// One best-seller detail row. StorageDate is a non-nullable DateTime, so a product never
    /// stocked shows DateTime.MinValue unless it is set.
    /// </summary>
    public class ProBoomDetail
    {
        /// <summary>
        /// 商品编号
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 实际库存数量
        /// </summary>
        public decimal StockQuantity { get; set; }

        /// <summary>
        /// 实际库存金额
        /// </summary>
        public decimal StockMoneys { get; set; }

        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public string ModelNum { get; set; }
        /// <summary>
        /// 商品状态
        /// </summary>
        public string ProductState { get; set; }
        /// <summary>
        /// 最近入库日期
        /// </summary>
        public DateTime StorageDate { get; set; }

    }
}
