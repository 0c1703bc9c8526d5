namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 访问日志类型
    /// Users: BraveRel.WebService/src/CustomerOrderService.ProceedsAndUpstreamOrder.asmx.cs
    /// </summary>
    public enum WebLogType
    {
        Staff = 3
    }
}
