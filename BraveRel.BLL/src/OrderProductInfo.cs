using System;
using System.Web;

namespace BraveRel.BLL
{
    /// <summary>
    /// 订单商品信息
    /// </summary>
    public class OrderProductInfo
    {
        /// <summary>
        /// 产品Id
        /// </summary>
        public long ProductId { get; set; }
        /// <summary>
        /// The string form keeps every digit of the 64-bit id for clients that read numbers as
        /// doubles.
        /// </summary>
        public string ProductIdStr { get { return ProductId.ToString(); } }
        /// <summary>
        /// 订单单位的原价
        /// </summary>
        public decimal OldPrice { get; set; }
        /// <summary>
        /// 该客户销售单位单价
        /// </summary>
        public decimal UnitPrice { get; set; }
        /// <summary>
        /// 基础单位Id
        /// </summary>
        public long BaseUnitId { get; set; }
        /// <summary>
        /// The base count below is OrderCount × Conversion, e.g. 2 × 12 = 24.
        /// </summary>
        public string BaseUnitIdStr { get { return BaseUnitId.ToString(); } }
        /// <summary>
        /// 基础数量
        /// </summary>
        public decimal BaseOrderCount { get { return OrderCount * Conversion; } }
        /// <summary>
        /// 下单单位
        /// </summary>
        public long UnitId { get; set; }
        public string UnitIdStr { get { return UnitId.ToString(); } }
        /// <summary>
        /// 订单数量
        /// </summary>
        public decimal OrderCount { get; set; }
        /// <summary>
        /// 换算比例
        /// </summary>
        public decimal Conversion { get; set; }
        public Guid ReceiveAddressCustomerId { get; set; }
    }
}
