namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 供应商订单反馈状态（SupplierOrder.FeedbackState；值同 SupplierProductFeedbackState：0未反馈 1待采购 4取消 7完成）
    /// Users: BraveRel.BLL/ChartBll.cs, BraveRel.BLL/OrderDataBll.AutoGenerateAndCommission.cs, BraveRel.BLL/SupplierProductBll.cs, BraveRel.DAL/LogisticsDataDal.cs, BraveRel.DAL/OrderPackageDal.cs, BraveRel.DAL/SupplierOrderDal.cs
    /// </summary>
    public enum FeedbackState
    {
        NotProvide = 0,
        WaitMakeOut = 1,
        Cancel = 4,
        Complete = 7,
        /// <summary>
        /// 已签收
        /// </summary>
        Signed = 7,
        // DAL: = Cancel
        作废 = 4
    }
}
