using System;
using System.Web;

namespace BraveRel.Model.Enum {
    /// <summary>
    /// AUTHENTICATION is 7, OTHERS is 8, and PAYROLL_CREDIT and SPECAIL_EXPENSE take 9 and 10, so
    /// each stored value reads back as its own name.
    /// </summary>
    public enum YopPayProductRateName {

        /// <summary>
        /// 供应商选择
        /// </summary>
        [System.ComponentModel.Description("供应商打款")]
        VENDER_REMIT = 1,

        /// <summary>
        /// 分销商选择
        /// </summary>
        [System.ComponentModel.Description("分销商打款")]
        DISTRIBUTER_REMIT = 2,

        /// <summary>
        /// 代理商选择
        /// </summary>
        [System.ComponentModel.Description("代理商打款")]
        AGENT_REMIT = 3,

        /// <summary>
        /// 电商赔付
        /// </summary>
        [System.ComponentModel.Description("电商赔付")]
        ECOMMERCE_PAYMENT = 4,

        /// <summary>
        /// 保险理赔
        /// </summary>
        [System.ComponentModel.Description("保险理赔")]
        INSURANCE_CLAIM = 5,

        /// <summary>
        /// 航空退票
        /// </summary>
        [System.ComponentModel.Description("航空退票")]
        AIR_REFUND = 6,

        /// <summary>
        /// 认证
        /// </summary>
        [System.ComponentModel.Description("认证")]
        AUTHENTICATION = 7,

        /// <summary>
        /// 代发工资、报销、奖金
        /// </summary>
        [System.ComponentModel.Description("代发工资、报销、奖金")]
        PAYROLL_CREDIT = 9,

        /// <summary>
        /// 劳务费、基于合作协议的营销推广费用
        /// </summary>
        [System.ComponentModel.Description("劳务费、基于合作协议的营销推广费用")]
        SPECAIL_EXPENSE = 10,

        /// <summary>
        /// 其他
        /// </summary>
        [System.ComponentModel.Description("其他")]
        OTHERS = 8
    }
}
