using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 父级厂家变更通知产品信息
    /// </summary>
    public class ProductParentChangeNoticeInfo : ProductParentChangeNotice
    {
        /// <summary>
        /// 产品客户关系Id
        /// </summary>
        public Guid ProductCustomerId { get; set; }

        /// <summary>
        /// 隶属Id
        /// </summary>
        public string AffiliationId { get; set; }


        /// <summary>
        /// 产品编码
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 型号
        /// </summary>
        public string ModelNum { get; set; }

        /// <summary>
        /// 主图
        /// </summary>
        public string ImgName { get; set; }

        /// <summary>
        /// 图片地址
        /// </summary>
        public string ProImgUrl { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string SpecNameValue { get; set; }

        /// <summary>
        /// 单位数量
        /// </summary>
        public int SpecCount { get; set; }


        /// <summary>
        /// 产品总库存
        /// </summary>
        public decimal InventoryCount { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreateTimeStr { get; set; }
    }
}
