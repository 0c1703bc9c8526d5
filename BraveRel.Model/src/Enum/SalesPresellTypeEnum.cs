namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 预售活动类型/状态（Type：1预售 2批发 3秒杀；状态列表：0未开始 1进行中）
    /// Users: BraveRel.BLL/src/ShoppingCartDataBll.cs, BraveRel.WebService/src/CustomerOrderService.AreaTreeAndCoupons.cs, BraveRel.WebService/src/Product.asmx.cs
    /// </summary>
    public enum SalesPresellTypeEnum
    {
        noStart = 0,
        Presell = 1,
        ing = 1,
        Wholesale = 2,
        SecondKill = 3
    }
}
