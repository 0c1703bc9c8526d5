using System;

namespace BraveRel.Model
{
    /// <summary>
    /// Export row for the product list. The prices and the inventory count are decimals and default
    /// to 0 when not filled.
    /// </summary>
    public class ProductListExcel
    {

        public Int64 ProductId { get; set; }

        /// <summary>
        /// 货号
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string ProductSpec { get; set; }

        /// <summary>
        /// 型号
        /// </summary>
        public string ModelNum { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 标价
        /// </summary>
        public decimal MarketPrice { get; set; }


        /// <summary>
        /// 成本价
        /// </summary>
        public decimal CostPrice { get; set; }

        /// <summary>
        /// 库存
        /// </summary>
        public decimal InventoryCount { get; set; }

        /// <summary>
        /// 产品标签
        /// </summary>
        public string ProductLabel { get; set; }


        /// <summary>
        /// 上架状态
        /// </summary>
        public string PutawayState { get; set; }

       
        /// <summary>
        /// 产品二维码
        /// </summary>
        public string ProductQRImage { get; set; }

        /// <summary>
        /// 产品二维码小图
        /// </summary>
        public string ProductSmallQRImage { get; set; }


    
    }
}
