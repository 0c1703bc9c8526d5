namespace BraveRel.Model.Enum
{
    /// <summary>
    /// SPU自定义类型（值同 ProductCustomType）
    /// Users: BraveRel.BLL/src/SecondPageFloorBll.cs
    /// </summary>
    public enum IsCustomType
    {
        NotCustom = 0,
        IsCustom = 1
    }
}
