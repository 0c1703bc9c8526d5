/*
 * Named integer codes for point-ledger entries, one member for each code.
 */
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 积分流水类型（值同 MemberPointType）
    /// Users: BraveRel.DAL/src/MemberPointCustomerLogDal.cs
    /// </summary>
    public enum EnumCenterPointType
    {
        DepositPoint = 100,
        OrderPoint = 101,
        ReferralNewMemberPoint = 102,
        RegisterPoint = 103,
        ExForCustomer = 104,
        CancelRedeemPoint = 105,
        LotteryPoint = 106,
        DistributionRecommendPoint = 107,
        CancelReturnOrderPoint = 108,
        /// <summary>
        /// Codes fall in two blocks, 100 to 108 and 200 to 203, with 202 undefined, so casting 202
        /// gives an unnamed value.
        /// </summary>
        ExchangePoint = 200,
        ClearPoint = 201,
        ReturnProductPoint = 203
    }
}
