namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 价格检查类型（值同 PriceType：1市场价 2成本价）
    /// Users: BraveRel.DAL/src/ProductPriceRecordDal.cs
    /// </summary>
    public enum PriceCheckTypeEnum
    {
        Market = 1,
        Cost = 2
    }
}
