namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 系统附件类别（AttachmentOtherData.Category 列；取 AttachmentCategory 1-50 之外的值）
    /// Users: BraveRel.WebService/src/SystemService.cs
    /// </summary>
    public enum AttachmentEnum
    {
        /// <summary>系统公告/消息的附件</summary>
        Sys = 51,
        /// <summary>通知公告的附件</summary>
        SysNotice = 52
    }
}
