namespace ZendaRel.Alipay.F2FPay.Model
{
    /// <summary>
    /// 枚举类型，表示一个请求执行的结果。
    /// </summary>
    public enum ResultEnum
    {
        /// <summary>
        /// 请求支付成功。
        /// </summary>
        SUCCESS,

        /// <summary>
        /// 请求支付失败。
        /// </summary>
        FAILED,

        /// <summary>
        /// 系统异常，订单状态未知。
        /// </summary>
        UNKNOWN
    }
}
