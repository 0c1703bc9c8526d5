/*
 * Numeric codes for a customer's distribution identity, from 0 for none to 3 for an applying
 * customer.
 */
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 客户分销身份（DisUserType）
    /// Users: BraveRel.WebService/src/Account.asmx.cs
    /// </summary>
    public enum AccountState
    {
        None = 0,
        AccountDefaultCundom = 1,
        AccountDistribution = 2,
        ApplyCustomer = 3
    }
}
