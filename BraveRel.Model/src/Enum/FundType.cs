namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 资金类型：收/支（值同 ProceedsType 1/2）；Payment 同 PaymentType 2 预存款；Integral 积分
    /// Users: BraveRel.DAL/src/ProceedsDataDal.cs, BraveRel.WebService/src/WxWebPay/WxPayNotiry.ashx.cs
    /// </summary>
    public enum FundType
    {
        Receipts = 1,
        Expenses = 2,
        Payment = 2,
        Integral = 6,
        // WebService WxPayNotiry: = Receipts
        In = 1
    }
}
