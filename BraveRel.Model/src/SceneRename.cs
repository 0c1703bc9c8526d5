using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 重命名
    /// </summary>
    public class SceneRename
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
        /// 重命名
        /// </summary>
        public string Rename { get; set; }
    }
}
