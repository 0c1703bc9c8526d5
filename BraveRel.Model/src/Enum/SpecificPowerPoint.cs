namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 非标权限号
    /// Users: BraveRel.BLL/src/SecondPageFloorBll.cs
    /// </summary>
    public enum SpecificPowerPoint
    {
        EditSeeRelateSeries = 2000510
    }
}
