/*
 * Extends the basic product view with one browsing-history entry: the visit date as text and the
 * visit record id. The visit record id is also exposed as a string rebuilt on every read.
 */
namespace BraveRel.Model
{
    public class ProductInfo_Foot : ProductBaseInfo
    {
        /// <summary>
        /// 产品最近浏览日期ID
        /// </summary>
        public string VisitDate { get; set; }

        /// <summary>
        /// 产品最近浏览记录ID
        /// </summary>
        public long ProductVisitRecordId { get; set; }

        /// <summary>
        /// 产品最近浏览记录ID字符串
        /// </summary>
        public string ProductVisitRecordIdStr { get { return ProductVisitRecordId.ToString(); } }

    }
}
