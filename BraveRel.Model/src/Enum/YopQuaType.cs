using System;
using System.Web;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// This is the company set of documents. The values start at 1, so 0 is not a document.
    /// </summary>
    public enum YopQuaType {

        /// <summary>
        /// 法人身份证正面
        /// </summary>
        [System.ComponentModel.Description("法人身份证正面")]
        IDCARD_FRONT = 1,

        /// <summary>
        /// 法人身份证反面
        /// </summary>
        [System.ComponentModel.Description("法人身份证反面")]
        IDCARD_BACK = 2,

        /// <summary>
        /// 营业执照
        /// </summary>
        [System.ComponentModel.Description("营业执照")]
        CORP_CODE = 3,

        /// <summary>
        /// 税务登记证
        /// </summary>
        [System.ComponentModel.Description("税务登记证")]
        TAX_CODE = 4,

        /// <summary>
        /// 组织机构代码证
        /// </summary>
        [System.ComponentModel.Description("组织机构代码证")]
        ORG_CODE = 5,

        /// <summary>
        /// 统一社会信用代码证
        /// </summary>
        [System.ComponentModel.Description("统一社会信用代码证")]
        UNI_CREDIT_CODE = 6,

        /// <summary>
        /// 银行开户许可证
        /// </summary>
        [System.ComponentModel.Description("银行开户许可证")]
        OP_BANK_CODE = 7
    }
}
