namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 客户状态
    /// </summary>
    public enum CustomerState
    {
        /// <summary>
        /// All is -1, outside the stored states, so it can only be a filter that matches every
        /// state.
        /// </summary>
        All = -1,
        /// <summary>
        /// 开启
        /// </summary>
        Enable = 0,

        /// <summary>
        /// 冻结
        /// </summary>
        Disable =1,
    }
}
