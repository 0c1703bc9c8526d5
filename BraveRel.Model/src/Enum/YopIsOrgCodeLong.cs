/*
 * Maps 0 and 1 to a long-term validity flag; an unset field reads as False.
 */
using System;
using System.Web;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 是否长期有效映射
    /// </summary>
    public enum YopIsOrgCodeLong
    {
        [System.ComponentModel.Description("非长期有效")]
        False = 0,
        [System.ComponentModel.Description("长期有效")]
        True = 1,
    }
}
