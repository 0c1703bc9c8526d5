using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 场景的默认图
    /// </summary>
    public class SceneDefaultImage
    {
        /// <summary>
        /// Id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Unlike the other members, this has no summary. It is the owning enterprise id and
        /// defaults to Guid.Empty.
        /// </summary>
        public Guid ManufacturersId { get; set; }

        /// <summary>
        /// 分类
        /// </summary>
        public int Category { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public long ImageId { get; set; }

        /// <summary>
        /// 是否系统默认
        /// </summary>
        public bool IsSystem { get; set; }


    }
}
