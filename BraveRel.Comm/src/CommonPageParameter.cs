namespace BraveRel.Comm
{
    /// <summary>
    /// 通用分页查询参数（分页存储过程的 @pageIndex、@pageSize、@strWhere、@orderBy、@orderByField）
    /// </summary>
    public class CommonPageParameter
    {
        /// <summary>
        /// 页码
        /// </summary>
        public int PageIndex { get; set; }

        /// <summary>
        /// 每页条数
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 查询条件
        /// </summary>
        public string strWhere { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public string OrderBy { get; set; }

        /// <summary>
        /// 排序字段
        /// </summary>
        public string OrderByField { get; set; }
    }
}
