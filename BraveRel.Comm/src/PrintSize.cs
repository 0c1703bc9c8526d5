namespace BraveRel.Comm
{
    /// <summary>
    /// 打印规格枚举
    /// </summary>
    public enum PrintSize
    {
        /// <summary>
        /// 最小规格 毫米
        /// </summary>
        最小规格 = 130,
        /// <summary>
        /// 常规 毫米
        /// </summary>
        常规 = 150,
        /// <summary>
        /// 偏大 毫米
        /// </summary>
        偏大 = 180,
        /// <summary>
        /// 超大 毫米
        /// </summary>
        超大 = 210,
    }
}
