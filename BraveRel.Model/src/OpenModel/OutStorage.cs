using System;
using System.Collections.Generic;

namespace BraveRel.Model.OpenModel
{
    /// <summary>
    /// 订单明细
    /// </summary>
    [Serializable]
    public class ItemsItem
    {
        /// <summary>
        /// 商品货号
        /// </summary>
        public string sku_id { get; set; }
        /// <summary>
        /// 商品数量
        /// </summary>
        public decimal qty { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string so_id { get; set; }
    }

    /// <summary>
    /// 原始出库单的基本内容
    /// </summary>
    [Serializable]
    public class OutStorage
    {
        /// <summary>
        /// 原始出库单号
        /// </summary>
        public string o_id { get; set; }
        /// <summary>
        /// 物流单号
        /// </summary>
        public string l_id { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string so_id { get; set; }
        /// <summary>
        /// 物流公司
        /// </summary>
        public string logistics_company { get; set; }
        /// <summary>
        /// 订单发货时间
        /// </summary>
        public string send_date { get; set; }

        /// <summary>
        /// 订单明细
        /// </summary>
        public List<ItemsItem> items { get; set; }
    }
}
