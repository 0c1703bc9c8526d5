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

        Cancel = 4
    }
}
