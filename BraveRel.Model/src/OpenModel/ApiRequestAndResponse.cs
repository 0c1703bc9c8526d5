namespace BraveRel.Model.OpenModel
{
    /// <summary>
    /// Base for open API requests; createBy names the caller that creates the record.
    /// </summary>
    public class ApiRequest
    {
        /// <summary>
        /// 创建人
        /// </summary>
        public string createBy { get; set; }
    }

    /// <summary>
    /// 接口响应格式
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ApiResponse<T>
    {
        /// <summary>
        /// 错误码，0：无异常 1：业务异常 2：服务器异常 3：发货单号不唯一 4：签收单号不唯一
        /// </summary>
        public int code { get; set; }
        /// <summary>
        /// 业务数据
        /// </summary>
        public T data { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string errorInfo { get; set; }
        /// <summary>
        /// 附加信息
        /// </summary>
        public string moreInfo { get; set; }
    }
}
