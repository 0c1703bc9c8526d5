namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 供应商订单相关
    /// Users: BraveRel.DAL/src/SupplierOrderDal.cs
    /// </summary>
    public class EnumOrder
    {
        /// <summary>
        /// 反馈状态（值同 SupplierProductFeedbackState：4取消/作废）
        /// </summary>
        public enum FeedbackState
        {
            作废 = 4
        }

        /// <summary>
        /// 明细状态（值同 SupplierOrderProductState：2取消/作废）
        /// </summary>
        public enum SupplierOrderDetailState
        {
            作废 = 2
        }
    }
}
