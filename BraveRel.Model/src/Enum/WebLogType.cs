namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 访问日志类型
    /// Users: BraveRel.WebService/CustomerOrderService.2.asmx.cs
    /// </summary>
    public enum WebLogType
    {
        Staff = 3
    }
}
