namespace BraveRel.Comm
{
    /// <summary>
    /// 响应码类型
    /// </summary>
    public enum ResponseCode
    {
        /// <summary>
        /// 成功
        /// </summary>
        success = 200,
        /// <summary>
        /// 失败
        /// </summary>
        fail = 400,
        /// <summary>
        /// 异常
        /// </summary>
        exception = 500,
        /// <summary>
        /// 未登录
        /// </summary>
        nologin = 410,
        // DAL LiveBroadcastDal (ReturnObj codes): 登陆失效 = nologin; 流量余量不足 has no counterpart above
        登陆失效 = 410,
        流量余量不足 = 420
    }
}
