using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 联盟商家的商品 加强版
    /// 价格群1类型也会有这些属性
    /// </summary>
    public class MultiLevelProductMarketCostOrderPrice
    {
        /// <summary>
        /// QuarazoDataId and CustomerId together pick which member's price row this is;
        /// ProductCustomerId is the owner of the product.
        /// </summary>
        public Guid QuarazoDataId { get; set; }
        public Guid CustomerId { get; set; }
        public long ProductId { get; set; }
        public Guid ProductCustomerId { get; set; }

        /// <summary>
        /// 市场价
        /// </summary>
        public decimal MarketPrice { get; set; }
        /// <summary>
        /// 市场价是否继承上级 （等于上级时继承）
        /// </summary>
        public bool IsSuperiorMarketPriceQQ { get; set; }
        /// <summary>
        /// 成本价
        /// </summary>
        public decimal CostPrice { get; set; }
        /// <summary>
        /// 成本价是否继承上级
        /// </summary>
        public bool IsSuperiorCostPriceQQ { get; set; }

        /// <summary>
        /// 订货价
        /// </summary>
        public decimal OrderPrice { get; set; }
        /// <summary>
        /// 是否赋予订货
        /// </summary>
        public bool IsOrder { get; set; }
        /// <summary>
        /// 商品最小起订量
        /// </summary>
        public decimal MinOrderCount { get; set; }
        /// <summary>
        /// 商品最大起订量
        /// </summary>
        public decimal MaxOrderCount { get; set; }
        /// <summary>
        /// 订货价修改权限
        /// </summary>
        public bool IsAllowPriceName { get; set; }

        /// <summary>
        /// 商品真实的属于价格群1的层级，从顶级开始是0
        /// </summary>
        public int LevelNum { get; set; }

    }
}
