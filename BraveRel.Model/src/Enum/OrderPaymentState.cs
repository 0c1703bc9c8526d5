using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 订单付款状态
    /// </summary>
    public enum OrderPaymentState
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        /// <summary>
        /// 待付款
        /// </summary>
        [Description("待付款")]
        NotPayment = 1,
        /// <summary>
        /// 部分付款
        /// </summary>
        [Description("部分付款")]
        PartPayment = 2,
        /// <summary>
        /// 已付款
        /// </summary>
        [Description("已付款")]
        AllPayment = 3,
        // BLL OrderDataBll, DAL MemberPointCustomerLogDal: Unpaid = NotPayment; ZaiXianZhiFu (在线支付, paid) = AllPayment
        [Description("待付款")]
        Unpaid = 1,
        [Description("已付款")]
        ZaiXianZhiFu = 3
    }
}
