/*
 * Each member's number equals its name suffix, and 0 (ShopStyle_0) is the type's default value.
 */
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 店铺模板样式
    /// Users: BraveRel.DAL/src/TemplateStyleSelect.cs
    /// </summary>
    public enum ShopTemplate
    {
        ShopStyle_0 = 0,
        ShopStyle_1 = 1,
        ShopStyle_2 = 2,
        ShopStyle_3 = 3,
        ShopStyle_4 = 4
    }
}
