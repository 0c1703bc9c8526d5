namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 退货单操作结果（DataState）
    /// Users: BraveRel.BLL/src/ProceedsDataBll.cs
    /// </summary>
    public enum ReturnBillOpreationState
    {
        Success = 1
    }
}
