namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 促销适用范围
    /// Users: BraveRel.BLL/src/SecondPageFloorBll.cs
    /// </summary>
    public enum OpenApplyType
    {
        All = 0
    }
}
