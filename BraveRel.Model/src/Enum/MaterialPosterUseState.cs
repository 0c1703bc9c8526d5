namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 素材海报使用状态
    /// </summary>
    public enum MaterialPosterUseState
    {
        /// <summary>
        /// 未使用
        /// </summary>
        NoUse =0,
        /// <summary>
        /// 已使用
        /// </summary>
        Use=1,

    }
}
