using System.ComponentModel;

namespace BraveRel.ERP
{
    /// <summary>
    /// 订单主体（订单明细 订单配置等）
    /// </summary>
    [Description("销售订单")]
    public class Order
    {
        /// <summary>
        /// 订单主体数据
        /// </summary> 
        public OrderData orderdata { get; set; }
        /// <summary>
        /// 订单明细数据
        /// </summary> 
        public Order_product_mid[] orderdetails { get; set; }
    }
}
