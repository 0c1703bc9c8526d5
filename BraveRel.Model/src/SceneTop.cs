using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 场景置顶
    /// </summary>
    public class SceneTop
    {
        /// <summary>
        /// Id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 企业ID
        /// </summary>
        public Guid ManufacturersId { get; set; }

        /// <summary>
        /// 调用者ID
        /// </summary>
        public Guid SceneId { get; set; }
        /// <summary>
        /// 调用者上级ID
        /// </summary>
        public Guid Parent { get; set; }

        /// <summary>
        /// 置顶时间
        /// </summary>
        public DateTime UpdateTime { get; set; }


    }
}
