/*
 * Codes run 0 to 2, so default(RecalculationType) is NotRecalculation.
 */
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 促销重算类型
    /// </summary>
    public enum RecalculationType
    {
        NotRecalculation = 0,
        Recalculation = 1,
        ResetPrice = 2
    }
}
