namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 收款单状态（值同 ProceedsState：2已入账 4作废）
    /// Users: BraveRel.WebService/src/CustomerOrderService.AreasLevelsAndCompany.cs
    /// </summary>
    public enum ProceedState
    {
        Paid = 2,
        Cancel = 4
    }
}
