using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 产品图片
    /// </summary>
    public class ProductSpecPhoto
    {
        /// <summary>
        /// ID
        /// </summary>
        public long id { get; set; }
        /// <summary>
        /// ID
        /// </summary>
        public string id2 { get; set; }
        /// <summary>
        /// 图片名称
        /// </summary>
        public string photoName { get; set; }
        /// <summary>
        /// 图片路径
        /// </summary>
        public string photoUrl { get; set; }
        /// <summary>
        /// 图片显示
        /// </summary>
        public int seq { get; set; }
        /// <summary>
        /// 是否匹配
        /// </summary>
        public bool isMatch { get; set; }

        /// <summary>
        /// 0标准1定制
        /// </summary>
        public int Type { get; set; }

    }
}
