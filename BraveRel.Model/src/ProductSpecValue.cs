using System;

namespace BraveRel.Model
{
    //产品扩展属性的值（区别于SKU的规格属性）
    /// <summary>
    ///     产品扩展属性的值（区别于SKU的规格属性） 实体类
    /// </summary>
    [Serializable]
    public class ProductSpecValue
    {
        /// <summary>
        ///     Id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// This is the Id as a string, to keep 64-bit precision in clients.
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        /// <summary>
        ///     归属ProSpecID编码 与产品扩展属性表的ID对应
        /// </summary>
        public string AffiliationId { get; set; }

        /// <summary>
        ///     Value
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        ///     排序号
        /// </summary>
        public int OrderIndex { get; set; }

        /// <summary>
        ///     是否发布
        /// </summary>
        public bool Release { get; set; }

        /// <summary>
        ///     是否自定义录入
        /// </summary>
        public bool IsCustom { get; set; }
    }
}
