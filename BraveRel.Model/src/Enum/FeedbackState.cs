namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 供应商订单反馈状态（SupplierOrder.FeedbackState；值同 SupplierProductFeedbackState：0未反馈 1待采购 4取消 7完成）
    /// Users: BraveRel.BLL/src/ChartBll.cs, BraveRel.BLL/src/OrderDataBll.AutoGenerateAndCommission.cs, BraveRel.BLL/src/SupplierProductBll.cs, BraveRel.DAL/src/LogisticsDataDal.cs, BraveRel.DAL/src/OrderPackageDal.cs, BraveRel.DAL/src/SupplierOrderDal.cs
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
