using System;

namespace BraveRel.Model
{
    /// <summary>
    /// Export row for product links. The ProductId member has no summary and carries the 64-bit
    /// product id.
    /// </summary>
    public class ProductLinkListExcel
    {

        /// <summary>
        /// Int64 is the same type as long, so this matches the ProductId members elsewhere.
        /// </summary>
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
        /// 链接
        /// </summary>
        public string ProductLink { get; set; }
    
    }
}
