using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 分销图片来源类型
    /// </summary>
    public enum DistributionImgSourceType
    {
        /// <summary>
        /// 本地上传
        /// </summary>
        [Description("本地上传")]
        Local = 1,//分销图片来源类型-本地上传
        /// <summary>
        /// 素材图片模板
        /// </summary>
        [Description("素材图片模板")]
        ImageModule = 2,//分销图片来源类型-素材图片模板
    }
}
