namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 价格记录类型（值同 ProductPriceRecordTypeEnum：1市场进货价 3级别 4客户）
    /// Users: BraveRel.BLL/src/ProductDataBll.LevelPricesAndImages.cs
    /// </summary>
    public enum ProductPriceType
    {
        市场进货价 = 1,
        级别 = 3,
        客户 = 4,
        别名 = 5
    }
}
