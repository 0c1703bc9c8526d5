using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// Type of a favorite; values start at 1, so default 0 names no type.
    /// </summary>
    public enum FacoritesType
    {
        /// <summary>
        /// 生活馆装修案例
        /// </summary>
        [Description("生活馆装修案例")]
        LifeDecorate = 1,
        /// <summary>
        /// 商品
        /// </summary>
        [Description("商品")]
        Product = 2,
        // BLL FacoritesBll: 生活馆收藏 = LifeDecorate
        [Description("生活馆装修案例")]
        Decorate = 1,
        // WebService LifehouseService: = LifeDecorate
        [Description("生活馆装修案例")]
        lifeDecorate = 1
    }
}
