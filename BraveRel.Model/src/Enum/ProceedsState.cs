namespace BraveRel.Model.Enum
{
    /// <summary>
    /// State of a money record.
    /// </summary>
    public enum ProceedsState
    {
        NotCheck = 1,

        Complete = 2,

        /// <summary>
        /// Cancelled as a result of reconciliation, unlike a direct Cancel.
        /// </summary>
        ProcceedCancel = 3,//对单操作引起的作废

        Cancel = 4,
        // BLL ProceedsDataBll, DistributionCommissionGrantBll: NoCheck = NotCheck, OK/已支付 = Complete
        NoCheck = 1,
        OK = 2,
        已支付 = 2,
        Deleted = 4, // 作废 (CancelSupplierProceed) = Cancel
        // DAL OrderDataDal/ProceedsDataDal: = NotCheck, Complete, Cancel
        WaitCheck = 1,
        WaitingForAudit = 1,
        Normal = 2,
        Completed = 2,
        Invalid = 4,
        FailureOrInvalid = 4,
        // WebService: = NotCheck, Complete, Cancel
        UNCHECK = 1,
        Submit = 1,
        CHECK = 2,
        Confirm = 2,
        Payment = 2,
        CANCEL = 4
    }
}
