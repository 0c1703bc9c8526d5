namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 平台类型
    /// Users: BraveRel.WebService/src/SystemService.cs
    /// </summary>
    public enum PlatformEnum
    {
        Customer = 1,
        SupplyChain = 2
    }
}
