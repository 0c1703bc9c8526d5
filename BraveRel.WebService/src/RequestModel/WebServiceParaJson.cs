/*
 * Holds the filters a product-list query can carry: tenant and customer keys, search text or image
 * hash, sort order, paging, category, label and brand ids, and a date range.
 */
namespace BraveRel.WebService
{
    /// <summary>
    /// 商品列表查询参数（paraJson / paramJson 反序列化）
    /// </summary>
    public class WebServiceParaJson
    {
        public string dbkey { get; set; }
        public string manufacturersId { get; set; }
        public string customerId { get; set; }
        public string ShopAffidataId { get; set; }
        public string content { get; set; }
        public string imgHash { get; set; }
        public string orderBy { get; set; }
        public int pageSize { get; set; }
        public int pageIndex { get; set; }
        public string categoryId { get; set; }
        public string labelId { get; set; }
        public string brandId { get; set; }
        public string productIdStr { get; set; }
        /// <summary>
        /// isStock and isPutaway are ints rather than bools, so they can carry more than two
        /// states; when absent, both are 0.
        /// </summary>
        public int isStock { get; set; }
        public int isPutaway { get; set; }
        public bool isSupplier { get; set; }
        public bool isSelectList { get; set; }
        /// <summary>
        /// isPack is a string, unlike the bool and int is- flags around it, so its absence gives
        /// null, not false.
        /// </summary>
        public string isPack { get; set; }
        public bool isSeachCount { get; set; }
        public int isCustomerProduct { get; set; }
        public bool IsSeachNoStartSalesPresell { get; set; }
        public int createTimeOrder { get; set; }
        /// <summary>
        /// The dates stay as strings, and nothing here parses or checks them.
        /// </summary>
        public string startDate { get; set; }
        public string endDate { get; set; }
    }
}
