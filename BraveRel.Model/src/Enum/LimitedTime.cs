namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 促销限时类型
    /// Users: BraveRel.BLL/src/FloorBLL.cs
    /// </summary>
    public enum LimitedTime
    {
        LimitedTimePromotional = 1
    }
}
