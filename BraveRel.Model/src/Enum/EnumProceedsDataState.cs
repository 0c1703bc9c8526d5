namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 收款单状态（值同 ProceedsState：2已入账）
    /// Users: BraveRel.DAL/src/MemberPointCustomerLogDal.cs
    /// </summary>
    public enum EnumProceedsDataState
    {
        Inputed = 2
    }
}
