namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 模板分类
    /// Users: BraveRel.WebService/src/FloorService.cs
    /// </summary>
    public enum TemplateCategory
    {
        商品 = 1,
        模版链接 = 2
    }
}
