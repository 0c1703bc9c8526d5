namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 促销包含商品类型
    /// Users: BraveRel.BLL/src/RecommandMatchBLL.cs
    /// </summary>
    public enum IncludeProductType
    {
        /// <summary>
        /// 指定商品
        /// </summary>
        Special = 2
    }
}
