namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 登录方式
    /// Users: 001_BraveRelBLL/ShoppingCartDataBll.cs
    /// </summary>
    public enum LoginTypeEnum
    {
        useraccount = 2
    }
}
