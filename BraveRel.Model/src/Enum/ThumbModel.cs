/*
 * Thumbnail modes are numbered 1 to 5, so the default value 0 matches no member.
 */
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 缩略图生成方式
    /// </summary>
    public enum ThumbModel
    {
        Model1 = 1,
        Model2 = 2,
        Model3 = 3,
        Model4 = 4,
        Model5 = 5
    }
}
