/*
 * Codes for where a presell applies; four names share 1, leaving red as the only other value.
 */
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 预售活动应用到（SalesPresell.ApplyTo：1.经销商h5）
    /// </summary>
    public enum ApplyToEnum
    {
        Advance = 1,
        ShoppingCart = 1,
        All = 1,
        ALl = 1,
        red = 2
    }
}
