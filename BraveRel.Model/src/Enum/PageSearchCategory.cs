namespace BraveRel.Model.Enum
{
    /// <summary>
    /// The numbering starts at 1, so 0 names no member. Only Normal and Select describe list types
    /// here; the others are page-specific cases.
    /// </summary>
    public enum PageSearchCategory
    {
        /// <summary>
        /// 普通类型
        /// </summary>
        Normal = 1,

        /// <summary>
        /// 选择列表类型
        /// </summary>
        Select = 2,

        /// <summary>
        /// 首页促销活动
        /// </summary>
        Promotion = 3,

        /// <summary>
        /// This member has no summary or label, so its use cannot be read from this file.
        /// </summary>
        CustomerView = 4
    }
}
