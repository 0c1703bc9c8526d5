using System.Web;

namespace WxPayAPI
{
    /// <summary>
    /// 接收者账号类型
    /// </summary>
    public enum receiverType
    {
        /// <summary>
        /// 商户ID
        /// </summary>
        MERCHANT_ID =0,
        /// <summary>
        /// 个人openId
        /// </summary>
        PERSONAL_OPENID =1,
        /// <summary>
        /// 个人sub_openId
        /// </summary>
        PERSONAL_SUB_OPENID =2
    }

    /// <summary>
    /// 与商户的关系
    /// </summary>
    public enum relation_type{
        /// <summary>
        /// 服务商
        /// </summary>
        SERVICE_PROVIDER =0,
        /// <summary>
        /// 门店
        /// </summary>
        STORE =1,
        /// <summary>
        /// 员工
        /// </summary>
        STAFF=2,
        /// <summary>
        /// 店主
        /// </summary>
        STORE_OWNER=3,
        /// <summary>
        /// 合作伙伴
        /// </summary>
        PARTNER=4,
        /// <summary>
        /// 总部
        /// </summary>
        HEADQUARTER=5,
        /// <summary>
        /// 分销商
        /// </summary>
        DISTRIBUTOR=6,
        /// <summary>
        /// 用户
        /// </summary>
        USER=7,
        /// <summary>
        /// 供应商
        /// </summary>
        SUPPLIER=8,
        /// <summary>
        /// 自定义
        /// </summary>
        CUSTOM=9
    }
}
