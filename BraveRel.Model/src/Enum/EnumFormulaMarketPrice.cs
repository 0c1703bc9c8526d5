namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 试算市场价特征
    /// </summary>
    public enum EnumFormulaMarketPrice
    {
        /// <summary>
        /// 默认
        /// </summary>
        Default = 0,
        /// <summary>
        /// 自定义
        /// </summary>
        Custom = 1,
        /// <summary>
        /// 数值
        /// </summary>
        Numerical = 2
    }
}
