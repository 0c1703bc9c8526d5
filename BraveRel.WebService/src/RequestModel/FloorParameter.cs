namespace BraveRel.WebService.RequestModel
{
    /// <summary>
    /// 楼盘基类参数
    /// </summary>
    public class FloorParameter
    {

        /// <summary>
        /// 小B用户编码
        /// </summary>
        public string mid { get; set; }

        /// <summary>
        /// 楼盘编码
        /// </summary>
        public string quarazoDataId { get; set; }

        /// <summary>
        /// 需要展示的佣金价格 {0:B2C 1:B2B 2:B2A 3:B2T}
        /// </summary>
        public int source { get; set; }
    }

    /// <summary>
    /// 楼盘集合参数
    /// </summary>
    public class PageParameter : FloorParameter
    {
        /// <summary>
        /// 搜索的页数
        /// </summary>
        public int PageIndex { get; set; }

        /// <summary>
        /// 搜索页显示条数
        /// </summary>
        public int PageSize { get; set; }
    }
}
