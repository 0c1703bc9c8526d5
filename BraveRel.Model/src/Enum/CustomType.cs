namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 商品自定义类型（接 ProductCustomType 0/1、ProductCustomTypeEnum 2）
    /// Users: BraveRel.BLL/src/BLL.StockIn.cs
    /// </summary>
    public enum CustomType
    {
        /// <summary>
        /// 组合商品
        /// </summary>
        multiple = 3
    }
}
