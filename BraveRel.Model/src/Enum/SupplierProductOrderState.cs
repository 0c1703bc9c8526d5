namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 供应商订单状态
    /// Users: BraveRel.BLL/SupplierOrderBll.cs
    /// </summary>
    public enum SupplierProductOrderState
    {
        NewOrder = 1
    }
}
