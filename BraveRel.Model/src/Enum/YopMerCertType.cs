/*
 * Merchant certificate kinds. UNI_CREDIT_CODE is 1 and CORP_CODE is 2 here but 6 and 3 in
 * YopQuaType, so their values can't be cast between the two.
 */
using System;
using System.Web;

namespace BraveRel.Model.Enum
{
    public enum YopMerCertType
    {
        /// <summary>
        /// 统一社会信用代码证
        /// </summary>
        [System.ComponentModel.Description("统一社会信用代码证")]
        UNI_CREDIT_CODE = 1,

        /// <summary>
        /// 营业执照
        /// </summary>
        [System.ComponentModel.Description("营业执照")]
        CORP_CODE = 2
    }
}
