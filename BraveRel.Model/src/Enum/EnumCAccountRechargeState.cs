using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// Arrival state of a C account recharge; values start at 1, so 0 is no defined state.
    /// </summary>
    public enum EnumCAccountRechargeState
    {
        /// <summary>
        /// 未到账
        /// </summary>
        [Description("未到账")]
        NoArrive = 1,

        /// <summary>
        /// 已到账
        /// </summary>
        [Description("已到账")]
        Arrive = 2,

        /// <summary>
        /// 失败
        /// </summary>
        [Description("失败")]
        Fail = 3,
    }
}
