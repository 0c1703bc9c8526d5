namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 商品促销查询的状态参数（GetProductPromotionList 的 state，其他调用处都传 1）
    /// Users: BraveRel.BLL/src/OpenBLL/ZalreRelBll.cs
    /// </summary>
    public enum Method
    {
        Count = 1
    }
}
