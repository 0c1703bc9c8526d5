using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// Starts at 100000 and later members count up from it, so PointProductLabel is 100002.
    /// Inserting a member renumbers all that follow it.
    /// </summary>
    public enum LanguageCode
    {
        /// <summary>
        /// 商品品牌
        /// </summary>
        [Description("商品品牌")]
        ProductBrand = 100000,

        /// <summary>
        /// 商品标签
        /// </summary>
        [Description("商品标签")]
        ProductLabel,

        /// <summary>
        /// 商品标签
        /// </summary>
        [Description("商品标签")]
        PointProductLabel,

        /// <summary>
        /// 风格
        /// </summary>
        [Description("风格")]
        Style,
        /// <summary>
        /// 空间
        /// </summary>
        [Description("空间")]
        Space,
        /// <summary>
        /// 风格
        /// </summary>
        [Description("风格")]
        WholeHouseStyle
    }
}
