namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 非标权限号（NonStandardCheckPower 的 powerNo）
    /// Users: BraveRel.WebService/src/CustomerOrderService.LogisticsTrackAndCustomerLists.cs
    /// </summary>
    public enum NonStandardCustomFilete
    {
        NonStandardCustomFilete = 2000522
    }
}
