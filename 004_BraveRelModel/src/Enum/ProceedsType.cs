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
        // 006: = Proceeds / Payment
        Charge = 1,
        Recharge = 1,
        LoanEntry = 1,
        Deduct = 2
    }
}
