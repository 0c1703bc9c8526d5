/*
 * Component kinds for floors on second-level pages, numbered 1 to 13 with no gaps and no shared
 * values, so each number maps to one name.
 */
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 二级页楼层组件类型（SecondPageFloorDetail.Type）
    /// Users: BraveRel.BLL/src/SecondPageFloorBll.cs
    /// </summary>
    public enum AssemblyClass
    {
        Product = 1,
        ProductBrand = 2,
        Promotionghost = 3,
        ProductCategory = 4,
        Picture = 5,
        LargePlate = 6,
        LayerNav = 7,
        LabelMatrix = 8,
        DynamicClm = 9,
        PushNews = 10,
        Signature = 11,
        COUPON = 12,
        YaoYao = 13
    }
}
