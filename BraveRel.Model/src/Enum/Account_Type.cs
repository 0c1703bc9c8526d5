namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 登录账号类型（Account.Type）：1厂商 2客户
    /// Users: BraveRel.BLL/src/AccountBll.cs
    /// </summary>
    public enum Account_Type
    {
        Manu = 1,
        Customer = 2
    }
}
