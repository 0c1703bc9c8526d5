namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 分销佣金方式
    /// Users: BraveRel.BLL/src/ProductDataBll.LevelPricesAndImages.cs
    /// </summary>
    public enum DisCommissionTypeEnum
    {
        OnlyLevel = 1
    }
}
