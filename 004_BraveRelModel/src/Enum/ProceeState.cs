namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 付款申请处理状态
    /// Users: 006_BraveRelWebService/CustomerOrderService.cs
    /// </summary>
    public enum ProceeState
    {
        NotProcessed = 0,
        Violate = 1,
        RefuseToProcess = 2
    }
}
