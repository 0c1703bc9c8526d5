namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 小程序版本
    /// Users: BraveRel.WebService/src/SmallService.cs
    /// </summary>
    public enum SmallApp
    {
        Standard = 1,
        Advanced = 2,
        Wholesale = 3
    }
}
