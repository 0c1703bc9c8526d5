namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 上传文件分类
    /// Users: BraveRel.WebService/src/CustomerOrderService.cs
    /// </summary>
    public enum FileCategory
    {
        UploadFile = 1,
        Proceeds = 2
    }
}
