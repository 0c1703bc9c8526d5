namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 预售类型（值同 TypeEnum：1预售 3秒杀）
    /// Users: BraveRel.WebService/src/ProductService.ClientMergedList.cs
    /// </summary>
    public enum ProductPresellEnum
    {
        销售预售 = 1,
        秒杀 = 3
    }
}
