namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 市场价计算方式
    /// Users: BraveRel.DAL/src/SupplierProductDal.cs
    /// </summary>
    public enum ProductMarketPriceTypeEnum
    {
        MarkPrice = 1,
        Profit = 2
    }
}
