/*
 * Names how funds enter a CAccount: 1 for online recharge, 2 for offline transfer, each with
 * display text.
 */
using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    public enum EnumCAccountIntoChannel
    {
        /// <summary>
        /// 在线充值
        /// </summary>
        [Description("在线充值")]
        OnlineRecharge = 1,

        /// <summary>
        /// 线下转账
        /// </summary>
        [Description("线下转账")]
        OfflineTransfer = 2,
    }
}
