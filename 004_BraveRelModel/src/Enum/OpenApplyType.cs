namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 促销适用范围
    /// Users: 001_BraveRelBLL/SecondPageFloorBll.cs
    /// </summary>
    public enum OpenApplyType
    {
        All = 0
    }
}
