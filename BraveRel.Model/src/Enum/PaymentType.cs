#region << using >>

using System.ComponentModel;

#endregion

namespace BraveRel.Model.Enum
{

    /// <summary>
    /// 收款方式
    /// </summary>
    public enum PaymentType
    {
        /// <summary>
        /// 线下转账
        /// </summary>
        [Description("线下转账")] OffPayment=1,

        /// <summary>
        /// 预存款余额
        /// </summary>
        [Description("预存款余额")] BalancePayment=2,

        /// <summary>
        /// 微信
        /// </summary>
        [Description("微信")] WeChatPayment=3,

        /// <summary>
        /// 支付宝
        /// </summary>
        [Description("支付宝")] AlipayPayment=4,

        /// <summary>
        /// 易宝
        /// </summary>
        [Description("易宝")] YopPayment=5,
        // BLL ProceedsDataBll: cash = AlipayPayment, deposit = BalancePayment, quick = WeChatPayment (online, checked at once)
        [Description("支付宝")] cash = 4, // the Alipay top-up (AddDepositProceeds; GetRechargeDepositRecord: 4 支付宝充值)
        [Description("预存款余额")] deposit = 2,
        [Description("微信")] quick = 3,
        // DAL OrderDataDal/ProceedsDataDal: = OffPayment, BalancePayment
        [Description("线下转账")] TransferAccounts = 1,
        [Description("预存款余额")] Money = 2,
        // WebService: = OffPayment, BalancePayment, WeChatPayment, AlipayPayment; Whole/OrderPayUp have no counterpart above
        [Description("线下转账")] BankAccount = 1,
        [Description("线下转账")] OfflineCharge = 1,
        [Description("预存款余额")] Balance = 2,
        [Description("预存款余额")] Deposit = 2,
        [Description("微信")] WeiXinPay = 3,
        [Description("支付宝")] AlipayPay = 4,
        [Description("预存款余额")] Whole = 2, // UpdateProceedsData: a deposit recharge/debit, which Confirm books on the deposit
        OrderPayUp = 9
    }
}
