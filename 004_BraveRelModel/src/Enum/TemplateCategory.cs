namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 模板分类
    /// Users: 006_BraveRelWebService/FloorService.cs
    /// </summary>
    public enum TemplateCategory
    {
        商品 = 1,
        模版链接 = 2
    }
}
