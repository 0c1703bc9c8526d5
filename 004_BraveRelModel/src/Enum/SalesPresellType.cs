namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 预售活动类型（值同 TypeEnum：1预售 3秒杀）
    /// Users: 006_BraveRelWebService/ProductService.12.cs, 006_BraveRelWebService/ProductService.3.cs
    /// </summary>
    public enum SalesPresellType
    {
        Native = 1,
        SecKill = 3,
        SecondsKill = 3
    }
}
