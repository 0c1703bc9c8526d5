using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// 定制厂商上线
    /// </summary>
    public class CustomPublishSetting
    {
        /// <summary>
        /// 厂商ID
        /// </summary>
        public Guid ManufacturersId { get; set; }

        /// <summary>
        /// 是否定制
        /// </summary>
        public bool IsCustomSetting { get { return ManufacturersId != Guid.Empty; } }

        /// <summary>
        /// 最大分销层级
        /// </summary>
        public int MaxLevel { get; set; }

        /// <summary>
        /// 最大账号数量 多级分销数量
        /// </summary>
        public int MaxAccountCount { get; set; }

        /// <summary>
        /// 最大账号数量-最大多级账户数量
        /// </summary>
        public int MaxMultiAccountCount { get; set; }

        /// <summary>
        /// 最大代理商数量
        /// </summary>
        public int MaxAgencyCount { get; set; }

        /// <summary>
        /// 最大商品数量-最大产品SKU数量
        /// </summary>
        public int MaxMultiSKUProCount { get; set; }

        /// <summary>
        /// 最大供应商数量
        /// </summary>
        public int MaxSupplierCount { get; set; }

        /// <summary>
        /// 合同到期时间
        /// </summary>
        public DateTime ContractEndDate { get; set; }

        /// <summary>
        /// 允许使用的服务列表
        /// </summary>
        public List<string> ServerIds { get; set; }
    }
}
