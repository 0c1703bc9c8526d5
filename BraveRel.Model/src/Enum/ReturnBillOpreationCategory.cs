namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 收款单作废转退货单操作类别
    /// Users: BraveRel.BLL/src/ProceedsDataBll.cs
    /// </summary>
    public enum ReturnBillOpreationCategory
    {
        InvalidProceedsToReturnBill = 1
    }
}
