namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 供应链订单明细状态（值同 SupplierOrderProductState：2取消）
    /// Users: BraveRel.DAL/src/SupplyOrderDal.cs
    /// </summary>
    public enum SupplyOrderDetailStateEnum
    {
        CANCEL = 2
    }
}
