/*
 * Defines three plain shapes for product search: SearchProductInfo describes a product to search
 * for, SearchProductResult receives a response, and SimilarInfo holds one match within it. The
 * result and match classes keep lower-case underscore names, so name-based binding maps to them
 * only while those names stay unchanged.
 */
namespace BraveRel.Model
{
    /// <summary>
    /// 搜索类
    /// </summary>
    public class SearchProductInfo
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 属性关联
        /// </summary>
        public string AffId { get; set; }
    }

    //搜素返回结果类接收
    public class SearchProductResult
    {
        /// <summary>
        /// result_num is held separately from the result array. It is not computed from the array's
        /// length.
        /// </summary>
        public int result_num { get; set; }
        public SimilarInfo[] result { get; set; }
        /// <summary>
        /// has_more is text rather than a bool, so callers must compare its string value.
        /// </summary>
        public string has_more { get; set; }
        public long log_id { get; set; }
    }

    public class SimilarInfo
    {
        public float score { get; set; }
        public string brief { get; set; }
        public string cont_sign { get; set; }
    }
}
