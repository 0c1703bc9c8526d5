namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 来源
    /// Users: 006_BraveRelWebService/CustomerCustomerService.asmx.cs
    /// </summary>
    public enum SourceEnum
    {
        Normal = 0
    }
}
