/*
 * Request body holding manuCode and customerCode, plus a long timestamp and a sign string.
 */
namespace BraveRel.Model.OpenModel
{
    public class CustomerDepositRequest
    {
        public string manuCode { get; set; }
        public string customerCode { get; set; }

        /// <summary>
        /// 时间戳
        /// </summary>
        public long timestamp { get; set; }
        public string sign { get; set; }
    }
}
