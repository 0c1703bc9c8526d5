namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 供应链订单反馈状态（值同 SupplierProductFeedbackState：4取消）
    /// Users: BraveRel.DAL/src/SupplyOrderDal.cs
    /// </summary>
    public enum SupplyOrderStateEnum
    {
        CANCEL = 4
    }
}
