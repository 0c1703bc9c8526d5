#region << using >>

using System.ComponentModel;

#endregion

namespace BraveRel.Model.Enum
{

    /// <summary>
    /// 权限类型
    /// </summary>
    public enum PermissionType
    {

        /// <summary>
        /// 商品
        /// </summary>
        [Description("商品")] Product,

        /// <summary>
        /// 品牌
        /// </summary>
        [Description("品牌")] Brand,

        /// <summary>
        /// 标签
        /// </summary>
        [Description("标签")] Label,

        /// <summary>
        /// 分类
        /// </summary>
        [Description("分类")] Categoty
    }
}
