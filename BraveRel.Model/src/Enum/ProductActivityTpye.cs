namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 订单活动类型（值同 OrderProductActivityTpye：0无 1预售 2促销）
    /// Users: BraveRel.BLL/src/OpenBLL/ZalreRelBll.cs
    /// </summary>
    public enum ProductActivityTpye
    {
        NoActivity = 0,
        Sales = 1,
        Promotion = 2
    }
}
