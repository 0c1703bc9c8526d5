namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 文件方向
    /// Users: BraveRel.WebService/src/CustomerOrderService.OrderCheckAndCancel.svc.cs
    /// </summary>
    public enum FileTypeData
    {
        In = 1
    }
}
