/*
 * Extends JsonBase with a decimal deposit, zero by default, and a bank account list that a new
 * instance creates empty.
 */
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// ManufacturersOrderInfo 实体类
    /// </summary>
    public class PaymentJson : JsonBase
    {
        private decimal _deposit;
        public decimal Deposit { get { return this._deposit; } set { this._deposit = value; } }
        private string _returnUrl = string.Empty;

        private List<BankAccountData> _bankAccountList = new List<BankAccountData>();
        public List<BankAccountData> BankAccountList { get { return _bankAccountList; } set { _bankAccountList = value; } }
    }
}
