namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 供应商订单反馈状态（SupplierOrder.FeedbackState；值同 SupplierProductFeedbackState：0未反馈 1待采购 4取消 7完成）
    /// Users: 001_BraveRelBLL/ChartBll.cs, 001_BraveRelBLL/OrderDataBll.8.cs, 001_BraveRelBLL/SupplierProductBll.cs, 003_BraveRelDAL/LogisticsDataDal.cs, 003_BraveRelDAL/OrderPackageDal.cs, 003_BraveRelDAL/SupplierOrderDal.cs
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
