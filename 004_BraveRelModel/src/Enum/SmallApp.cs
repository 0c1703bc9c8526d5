namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 小程序版本
    /// Users: 006_BraveRelWebService/SmallService.cs
    /// </summary>
    public enum SmallApp
    {
        Standard = 1,
        Advanced = 2,
        Wholesale = 3
    }
}
