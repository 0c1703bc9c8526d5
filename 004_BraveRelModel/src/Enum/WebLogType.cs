namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 访问日志类型
    /// Users: 006_BraveRelWebService/CustomerOrderService.2.asmx.cs
    /// </summary>
    public enum WebLogType
    {
        Staff = 3
    }
}
