namespace BraveRel.Model
{
    /// <summary>
    /// 供应商订单反馈状态（与 SupplierProductFeedbackState 取值一致）
    /// </summary>
    public enum EnumFeedbackState
    {
        /// <summary>
        /// 已发货，待收货
        /// </summary>
        HasSent = 6
    }
}
