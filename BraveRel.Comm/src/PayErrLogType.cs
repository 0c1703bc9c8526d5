namespace BraveRel.Comm
{
    /// <summary>
    /// 支付接口日志类别（WxPayApi 企业付款/红包调用记在此类别下）
    /// </summary>
    public enum PayErrLogType
    {
        order_log = 1
    }
}
