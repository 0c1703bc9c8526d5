namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 收款单状态（值同 ProceedsState：1待审核 2已收款）
    /// Users: BraveRel.BLL/src/SMSBll.cs
    /// </summary>
    public enum ProceedsStateEnum
    {
        Review = 1,
        Payment = 2
    }
}
