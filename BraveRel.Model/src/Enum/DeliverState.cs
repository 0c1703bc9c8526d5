namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 代发物流状态
    /// Users: BraveRel.BLL/src/OrderDataBll.AutoGenerateAndCommission.cs
    /// </summary>
    public enum DeliverState
    {
        /// <summary>
        /// 待发货
        /// </summary>
        WaitSend = 1
    }
}
