using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// 价格变更提醒信息
    /// </summary>
    public class ProductPriceParentChangeInfo : ProductPriceParentChange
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
        /// 基本单位
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 主图
        /// </summary>
        public string ImgName { get; set; }

        /// <summary>
        /// 价格变更促销策略
        /// </summary>
        public PromotionData Promotion { get; set; }

        /// <summary>
        /// 价格变更促销策略
        /// </summary>
        public List<PromotionRuleData> PromotionList { get; set; }
    }
}
