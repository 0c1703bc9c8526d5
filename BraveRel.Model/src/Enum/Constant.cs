namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 常量分组
    /// Users: BraveRel.BLL/src/ProductDataBll.SkuSpuLists.cs
    /// </summary>
    public class Constant
    {
        /// <summary>
        /// 排序方向
        /// </summary>
        public enum OrderIndexType
        {
            Asc = 1,
            Desc = 2
        }
    }
}
