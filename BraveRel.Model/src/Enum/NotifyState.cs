namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 供应商商品通知状态（值同 SupplierNotifyState：2已通知/已发布）
    /// Users: BraveRel.BLL/src/SupplierProductBll.cs
    /// </summary>
    public enum NotifyState
    {
        已发布 = 2
    }
}
