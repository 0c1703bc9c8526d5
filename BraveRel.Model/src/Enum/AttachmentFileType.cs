namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 上传文件类型
    /// Users: BraveRel.WebService/src/CustomerOrderService.OrderUpdate.cs
    /// </summary>
    public enum AttachmentFileType
    {
        Order = 1
    }
}
