namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 商城版本权限号
    /// Users: BraveRel.BLL/src/WXTemplateBll.cs
    /// </summary>
    public enum ShopVersionType
    {
        SmallBType = 2000509
    }
}
