namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 商品促销查询类型
    /// Users: 001_BraveRelBLL/PromotionAgencyBll.cs
    /// </summary>
    public enum ProductPromotionType
    {
        Repeated = 3
    }
}
