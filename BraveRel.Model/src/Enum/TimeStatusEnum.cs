namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 预售活动状态筛选（值同 SalesPresellStateEnum：0未开始 1进行中）
    /// Users: BraveRel.WebService/src/Product.asmx.cs
    /// </summary>
    public enum TimeStatusEnum
    {
        noStart = 0,
        ing = 1
    }
}
