namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 付款申请处理状态
    /// Users: BraveRel.WebService/src/CustomerOrderService.cs
    /// </summary>
    public enum ProceeState
    {
        NotProcessed = 1, // a new slip waiting for its check (= ProceedsState.NotCheck, 待确认)
        Violate = 1,
        RefuseToProcess = 2
    }
}
