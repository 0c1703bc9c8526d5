using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// A default value of 0 reads as Intention, meaning no payment. Earnest means a deposit and
    /// FullSection means payment in full.
    /// </summary>
    public enum PaymentMethodEnum
    {
        /// <summary>
        /// 想要
        /// </summary>
        [Description("想要")]
        Intention = 0,

        /// <summary>
        /// 定金
        /// </summary>
        [Description("定金")]
        Earnest = 1,

        /// <summary>
        /// 全款
        /// </summary>
        [Description("全款")]
        FullSection = 2
    }
}
