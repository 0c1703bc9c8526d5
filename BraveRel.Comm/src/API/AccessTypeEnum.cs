namespace BraveRel.Comm.API
{
    /// <summary>
    /// 访问类型枚举
    /// </summary>
    public enum AccessTypeEnum
    {
        /// <summary>
        /// 网页
        /// </summary>
        WEBSITE=0,
        /// <summary>
        /// WebAPi
        /// </summary>
        WEBAPI =1,
        /// <summary>
        /// 微信API
        /// </summary>
        WXAPI=2,
        // BLL AccountBll: identity issued by the system itself
        System = 3
    }

}
