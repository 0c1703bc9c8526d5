namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 促销开放终端
    /// Users: BraveRel.BLL/src/SecondPageFloorBll.cs
    /// </summary>
    public enum OpenType
    {
        PCAndPhone = 0
    }
}
