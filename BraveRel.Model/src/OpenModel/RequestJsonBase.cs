namespace BraveRel.Model.OpenModel
{
    /// <summary>
    /// Ng访问标准请求格式
    /// </summary>
    public class RequestJsonBase<T> where T : class, new()
    {
        /// <summary>
        /// BizData is created through the new() constraint, so a fresh request never has a null
        /// payload.
        /// </summary>
        public RequestJsonBase()
        {
            BizData = new T();
        }
        /// <summary>
        /// 请求令牌 加密密钥
        /// </summary>
        public string TokenDesKey { get; set; }

        /// <summary>
        /// 数据签名
        /// </summary>
        public string Sign { get; set; }

        /// <summary>
        /// 时间戳
        /// </summary>
        public long TimeStamp { get; set; }

        /// <summary>
        /// 业务数据
        /// </summary>
        public T BizData { get; set; }

    }
}
