namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 文件方向
    /// Users: 006_BraveRelWebService/CustomerOrderService.2.svc.cs
    /// </summary>
    public enum FileTypeData
    {
        In = 1
    }
}
