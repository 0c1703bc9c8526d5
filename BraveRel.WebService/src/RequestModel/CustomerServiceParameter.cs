/*
 * Request bodies for the customer-service calls: shop list, service phone, chat shop link and
 * customer list. Every id here is a plain string, not a Guid.
 */
namespace BraveRel.WebService.RequestModel
{
    /// <summary>
    /// 客服店铺列表参数
    /// </summary>
    public class CustomerServiceParameter
    {
        public string ManufacturersId { get; set; }
        public string CustomerId { get; set; }
        /// <summary>
        /// PageSize and PageIndex are non-nullable ints, so a body that omits them leaves both at
        /// 0.
        /// </summary>
        public int PageSize { get; set; }
        public int PageIndex { get; set; }
    }

    /// <summary>
    /// 客服电话参数
    /// </summary>
    public class CustomerServicePhoneParameter
    {
        public string ManufacturersId { get; set; }
        public string CustomerId { get; set; }
        public string ProductId { get; set; }
    }

    /// <summary>
    /// 客服聊天店铺链接参数
    /// </summary>
    public class CustomerServiceShopUrlParameter
    {
        /// <summary>
        /// source and shopType are ints and default to 0 when absent.
        /// </summary>
        public int source { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public string shopId { get; set; }
        public int shopType { get; set; }
    }

    /// <summary>
    /// 客服客户列表参数
    /// </summary>
    public class CustomerServiceCustomerParameter
    {
        public string ManufacturersId { get; set; }
        public string QuarazoDataId { get; set; }
        public string Search { get; set; }
        /// <summary>
        /// Type defaults to 0 and IsAllLevel to false when the body leaves them out.
        /// </summary>
        public int Type { get; set; }
        public bool IsAllLevel { get; set; }
        public int PageSize { get; set; }
        public int PageIndex { get; set; }
    }
}
