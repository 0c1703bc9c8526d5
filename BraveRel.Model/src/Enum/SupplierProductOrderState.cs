namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 供应商订单状态
    /// Users: BraveRel.BLL/src/SupplierOrderBll.cs
    /// </summary>
    public enum SupplierProductOrderState
    {
        NewOrder = 1
    }
}
