namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 付款方式（zffsN = 支付方式 N，值同 PaymentType）
    /// Users: BraveRel.DAL/src/MemberPointCustomerLogDal.cs
    /// </summary>
    public enum EnumPaymentType
    {
        zffs1 = 1,
        zffs5 = 5
    }
}
