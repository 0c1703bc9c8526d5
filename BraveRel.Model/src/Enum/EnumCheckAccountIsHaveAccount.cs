namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 账号检查方式
    /// Users: BraveRel.WebService/src/CustomerOrderService.LogisticsTrackAndCustomerLists.cs
    /// </summary>
    public enum EnumCheckAccountIsHaveAccount
    {
        SearchAllCustomerData = 1
    }
}
