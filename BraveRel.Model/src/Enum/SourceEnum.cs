namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 来源
    /// Users: BraveRel.WebService/src/CustomerCustomerService.asmx.cs
    /// </summary>
    public enum SourceEnum
    {
        Normal = 0
    }
}
