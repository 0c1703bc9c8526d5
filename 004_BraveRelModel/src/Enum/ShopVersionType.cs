namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 商城版本权限号
    /// Users: 001_BraveRelBLL/WXTemplateBll.cs
    /// </summary>
    public enum ShopVersionType
    {
        SmallBType = 2000509
    }
}
