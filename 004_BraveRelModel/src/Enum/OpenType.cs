namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 促销开放终端
    /// Users: 001_BraveRelBLL/SecondPageFloorBll.cs
    /// </summary>
    public enum OpenType
    {
        PCAndPhone = 0
    }
}
