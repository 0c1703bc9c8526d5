using System;
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// Validity of a SKU: normal or expired.
    /// </summary>
    public enum ProSKUState
    {
        /// <summary>
        /// 正常
        /// </summary>
        Normal = 1,
        /// <summary>
        /// 过期
        /// </summary>
        Overdue = 2
    }
}
