namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 对账相关
    /// Users: BraveRel.BLL/src/ReconciliationDataBll.cs
    /// </summary>
    public class Enums
    {
        /// <summary>
        /// 对账单状态（值同 ReconciliationState：1待确认 2已确认）
        /// </summary>
        public enum ReconciliationState
        {
            WaitConfirm = 1,
            Confirmed = 2
        }

        /// <summary>
        /// 确认方
        /// </summary>
        public enum ReconciliationConfirmType
        {
            Client = 2
        }
    }
}
