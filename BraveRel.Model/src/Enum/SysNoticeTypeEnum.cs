using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// Category of a system notice.
    /// </summary>
    public enum SysNoticeTypeEnum
    {
        /// <summary>
        /// 营销物料
        /// </summary>
        [Description("营销物科")]
        Promotion = 1,

        /// <summary>
        /// 政策发文
        /// </summary>
        [Description("政策发文")]
        Policy = 2,

        /// <summary>
        /// 最新通知
        /// </summary>
        [Description("最新通知")]
        NewNotice = 3,

        /// <summary>
        /// 公司制度
        /// </summary>
        [Description("公司制度")]
        CompanyNotice = 4,
    }
}
