namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 预售自动取消方式
    /// Users: BraveRel.BLL/src/OrderDataBll.cs
    /// </summary>
    public enum DiscountType
    {
        Discount = 1,
        Price = 2
    }
}
