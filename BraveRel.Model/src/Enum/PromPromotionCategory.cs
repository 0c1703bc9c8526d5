namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 促销类别（值同 PromotionCategory 1商品 2订单 3组合）
    /// Users: BraveRel.DAL/src/PromotionDataDal.cs
    /// </summary>
    public enum PromPromotionCategory
    {
        ManuCous = 1,
        ManuOrderCous = 2,
        ManuCombined = 3
    }
}
