namespace BraveRel.Model.Enum
{
    /// <summary>
    /// PC 数据页模板样式
    /// Users: BraveRel.DAL/src/TemplateStyleSelect.cs
    /// </summary>
    public enum PcDataPageTemplate
    {
        PcStyle_0 = 0
    }
}
