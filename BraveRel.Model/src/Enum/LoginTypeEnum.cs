namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 登录方式
    /// Users: BraveRel.BLL/src/ShoppingCartDataBll.cs
    /// </summary>
    public enum LoginTypeEnum
    {
        useraccount = 2
    }
}
