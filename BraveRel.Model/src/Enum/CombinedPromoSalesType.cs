namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 组合促销条件类型
    /// Users: BraveRel.BLL/src/PromotionDataBll.cs
    /// </summary>
    public enum CombinedPromoSalesType
    {
        /// <summary>
        /// 数量
        /// </summary>
        buyNumber = 1,
        /// <summary>
        /// 金额
        /// </summary>
        sum = 2
    }
}
