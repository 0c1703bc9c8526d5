namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 客户账号类型（值同 AccountType：4游客）
    /// Users: BraveRel.DAL/src/MemberPointCustomerLogDal.cs
    /// </summary>
    public enum EnumAccountType
    {
        GuestAccount = 4
    }
}
