namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 文件方向
    /// Users: BraveRel.WebService/CustomerOrderService.2.svc.cs
    /// </summary>
    public enum FileTypeData
    {
        In = 1
    }
}
