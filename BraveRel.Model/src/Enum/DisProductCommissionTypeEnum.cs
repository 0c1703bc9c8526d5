namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 分销商品佣金类型（值同 DistributionProductType：1比例 2金额）
    /// Users: BraveRel.BLL/src/ProductDataBll.LevelPricesAndImages.cs
    /// </summary>
    public enum DisProductCommissionTypeEnum
    {
        Rate = 1,
        Price = 2
    }
}
