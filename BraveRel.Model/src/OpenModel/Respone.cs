namespace BraveRel.Model.OpenModel
{
    /// <summary>
    /// code is a string, so success must be checked by comparing with "20000" as text, not as a
    /// number.
    /// </summary>
    public class Respone
    {
        /// <summary>
        /// 20000成功
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// 失败原因
        /// </summary>
        public string msg { get; set; }
    }
}
