/*
 * Result codes for a request to join distribution, with 1 meaning success.
 */
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 加入分销申请结果
    /// Users: BraveRel.WebService/src/SmallService.cs
    /// </summary>
    public enum JoinApplicationReturnState
    {
        Success = 1,
        AlreadyApplied = 2,
        CusInfoInvalid = 3,
        DisRuleChanged = 4
    }
}
