using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 素材图片来源类型
    /// </summary>
    public enum MaterialImgSourceType
    {
        /// <summary>
        /// 本地上传
        /// </summary>
        [Description("本地上传")]
        Local = 1,
        /// <summary>
        /// 商品图片
        /// </summary>
        [Description("商品图片")]
        ProductImage = 2,
        /// <summary>
        /// 素材图片模板
        /// </summary>
        [Description("图片模板")]
        ImageModule = 3,
    }
}
