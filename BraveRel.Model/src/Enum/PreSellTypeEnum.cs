namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 预售活动类型（值同 TypeEnum：3秒杀/闪购）
    /// Users: BraveRel.DAL/src/SalesPresellDal.cs
    /// </summary>
    public enum PreSellTypeEnum
    {
        FLASH_SALE = 3
    }
}
