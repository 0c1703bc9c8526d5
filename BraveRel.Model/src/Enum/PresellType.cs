namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 预售类型
    /// Users: BraveRel.BLL/src/SecondPageFloorBll.cs
    /// </summary>
    public enum PresellType
    {
        General = 1,
        Rage = 2
    }
}
