namespace BraveRel.Model
{
    /// <summary>
    /// 请求次数限制
    /// </summary>
    public class RequestLimitModel
    {
        /// <summary>
        /// Unit is free text here, so what counts as a valid unit is up to whatever reads this
        /// model.
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// 单位时间内允许的请求次数
        /// </summary>
        public int Rate { get; set; }

        /// <summary>
        /// 单位时间
        /// </summary>
        public string Unit { get; set; }
    }
}
