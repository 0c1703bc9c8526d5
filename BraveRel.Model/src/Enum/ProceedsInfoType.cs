namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 收款说明（值同 ProceedsInfo：1充值/客户预存款）
    /// Users: BraveRel.DAL/src/ProceedsDataDal.cs, BraveRel.WebService/src/AlPay/APPnotify_url.ashx.cs, BraveRel.WebService/src/AlPay/APPreturn_url.ashx.cs
    /// </summary>
    public enum ProceedsInfoType
    {
        NoProceedsInfo = 0,
        CustomerDeposits = 1,
        // WebService AlPay notify: = ProceedsInfo.OrderPayment
        paidIn = 3
    }
}
