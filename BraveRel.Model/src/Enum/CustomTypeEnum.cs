namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 商品自定义类型（值同 ProductCustomType：0普通 1自定义）
    /// Users: BraveRel.BLL/src/ProductDataBll.LevelPricesAndImages.cs, BraveRel.WebService/src/ProductService.ClientMergedList.cs
    /// </summary>
    public enum CustomTypeEnum
    {
        普通商品 = 0,
        Custom = 1
    }
}
