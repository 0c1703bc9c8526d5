namespace BraveRel.Model
{
    /// <summary>
    /// 单位名称和数量
    /// </summary>
    public class ProductCustomSpecInfo
    {
        /// <summary>
        /// ID
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// ID
        /// </summary>
        public string id2 { get; set; }
        /// <summary>
        /// 单位Id
        /// </summary>
        public long specNameId { get; set; }
        /// <summary>
        /// 单位Id
        /// </summary>
        public string specNameId2 { get; set; }
        /// <summary>
        /// 单位名称
        /// </summary>
        public string specName { get; set; }
        /// <summary>
        /// 单位名称序号
        /// </summary>
        public int specNameSeq { get; set; }

        /// <summary>
        /// 分类
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// 子分类
        /// </summary>
        public string SubCategory { get; set; }

        /// <summary>
        /// 是否允许定制
        /// </summary>
        public bool isAllowCustom { get; set; }

        /// <summary>
        /// 加价下限
        /// </summary>
        public decimal minCustomPrice { get; set; }

        /// <summary>
        /// 加价上限
        /// </summary>
        public decimal maxCustomPrice { get; set; }

        /// <summary>
        /// 定制规格IDS
        /// </summary>
        public string customSpecIds { get; set; }
    }
}
