namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 商品促销查询类型
    /// Users: BraveRel.BLL/src/PromotionAgencyBll.cs
    /// </summary>
    public enum ProductPromotionType
    {
        Repeated = 3
    }
}
