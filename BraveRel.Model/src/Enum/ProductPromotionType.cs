namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 商品促销查询类型
    /// Users: BraveRel.BLL/PromotionAgencyBll.cs
    /// </summary>
    public enum ProductPromotionType
    {
        Repeated = 3
    }
}
