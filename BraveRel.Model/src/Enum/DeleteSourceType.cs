namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 删除来源
    /// Users: BraveRel.WebService/src/CustomerOrderService.OrderCheckAndCancel.svc.cs
    /// </summary>
    public enum DeleteSourceType
    {
        CustomSpec = 1
    }
}
