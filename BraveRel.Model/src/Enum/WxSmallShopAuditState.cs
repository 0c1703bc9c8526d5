using System;
using System.Web;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 小程序商店审核状态
    /// </summary>
    public enum WxSmallShopAuditState
    {
        /// <summary>
        /// 待审核
        /// </summary>
        [System.ComponentModel.Description("待审核")]
        WaitAudit =1,
        /// <summary>
        /// 审核通过
        /// </summary>
        [System.ComponentModel.Description("审核通过")]
        PassAudit = 2,
        /// <summary>
        /// 审核不通过
        /// </summary>
        [System.ComponentModel.Description("审核不通过")]
        NoPassAudit = 3,
        // BLL WXSmallShopInfoBll: 已提交 = WaitAudit
        Submited = 1
    }
}
