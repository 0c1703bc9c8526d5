using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 素材类型
    /// </summary>
    public enum MaterialType
    {
        /// <summary>
        /// 草稿
        /// </summary>
        [Description("草稿箱")]
        Draft = 0,
        /// <summary>
        /// 使用中
        /// </summary>
        [Description("使用中")]
        Used = 2,
        /// <summary>
        /// 回收站
        /// </summary>
        [Description("回收站")]
        Recycle = 3,
    }
}
