namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 促销类型（值同 PromotionCategory：1商品促销）
    /// Users: BraveRel.WebService/src/PromotionService.cs
    /// </summary>
    public enum EnumPromotionType
    {
        Product = 1
    }
}
