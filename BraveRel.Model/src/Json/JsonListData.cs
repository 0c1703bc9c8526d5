namespace BraveRel.Model.Json
{
    /// <summary>
    /// 列表数据返回
    /// </summary>
    public class JsonListData
    {
        public bool Result { get; set; }

        public string Message { get; set; }

        /// <summary>
        /// 是否有数据
        /// </summary>
        public bool IsExistsData { get; set; }

        /// <summary>
        /// 记录总数
        /// </summary>
        public int RecoudCount { get; set; }

        /// <summary>
        /// 列表数据
        /// </summary>
        public object DataList { get; set; }

        /// <summary>
        /// 表数据
        /// </summary>
        public object DataTable { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }
    }
}
