/*
 * Each value is used directly as a non-standard powerNo, so changing a number changes which power
 * the shopping cart checks.
 */
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 非标权限号
    /// Users: BraveRel.BLL/src/ShoppingCartDataBll.cs
    /// </summary>
    public enum PowerItemEnum
    {
        NonStandardProductSpec = 2000506,
        ProductCustomVolume = 2000507,
        Productvisibility = 2000508
    }
}
