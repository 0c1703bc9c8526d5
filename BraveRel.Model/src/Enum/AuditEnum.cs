namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 商品审核状态
    /// Users: BraveRel.BLL/src/ProductDataBll.cs
    /// </summary>
    public enum AuditEnum
    {
        /// <summary>
        /// 草稿
        /// </summary>
        DRAFT = 0,
        /// <summary>
        /// 已审核
        /// </summary>
        ISPROVEN = 1
    }
}
