namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 预售活动类型（SalesPresell.Type：1.预售 2.拼团 3.秒杀）
    /// </summary>
    public enum TypeEnum
    {
        Common = 1,
        FlashSale = 3,
        Customer = 4
    }
}
