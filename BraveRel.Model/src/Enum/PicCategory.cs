namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 其他附件分类（AttachmentOtherData.Category）
    /// Users: BraveRel.BLL/src/SystemSettingBLL.cs
    /// </summary>
    public enum PicCategory
    {
        加盟申请页面图片 = 1
    }
}
