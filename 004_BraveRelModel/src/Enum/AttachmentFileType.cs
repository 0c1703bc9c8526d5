namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 上传文件类型
    /// Users: 006_BraveRelWebService/CustomerOrderService.6.cs
    /// </summary>
    public enum AttachmentFileType
    {
        Order = 1
    }
}
