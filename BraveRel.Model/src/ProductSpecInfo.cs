namespace BraveRel.Model
{
    /// <summary>
    /// 单位名称和数量
    /// </summary>
    public class ProductSpecInfo
    {
        /// <summary>
        /// ID
        /// </summary>
        public int id { get; set; }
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
        /// 规格Id
        /// </summary>
        public long specValueId { get; set; }
        /// <summary>
        /// 规格Id
        /// </summary>
        public string specValueId2 { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string specValue { get; set; }
        /// <summary>
        /// 规格序号
        /// </summary>
        public int specValueSeq { get; set; }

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

        /// <summary>
        /// 是否定制属性
        /// </summary>
        public bool isCustom { get; set; }

        /// <summary>
        /// 是否修改定制属性
        /// </summary>
        public bool isUpdateCustomSpec { get; set; }

    }
}
