namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 多层级商品状态
    /// </summary>
    public enum MultiLevelProductState
    {
        /// <summary>
        /// 新品（供应商上传并已可用的商品）
        /// </summary>
        IsNewProduct = 1,
    }
}
