namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 非标权限号（NonStandardCheckPower 的 powerNo）
    /// Users: BraveRel.WebService/src/CustomerOrderService.asmx.cs
    /// </summary>
    public enum NonStandardStatus
    {
        CustomerService = 2000523
    }
}
