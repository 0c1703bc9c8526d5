namespace BraveRel.Model.Enum
{
    /// <summary>
    /// Direction of money: received or paid out.
    /// </summary>
    public enum ProceedsType
    {
        Proceeds = 1,
        Payment = 2,
        // BLL ProceedsDataBll: = Proceeds
        Receivable = 1,
        // WebService: recharges = Payment (Confirm: 2 增加预存款), order payments and debits = Proceeds (1 减少预存款)
        Charge = 2,
        Recharge = 2,
        LoanEntry = 1,
        Deduct = 1
    }
}
