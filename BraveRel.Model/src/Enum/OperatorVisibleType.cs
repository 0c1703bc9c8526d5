/*
 * Explicit codes 1 to 3 for product-visibility operations, so the numbers matter and member order
 * does not.
 */
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 商品可见性操作类型
    /// Users: BraveRel.DAL/src/ProductVisibleDal.cs
    /// </summary>
    public enum OperatorVisibleType
    {
        ViOp_OnlyEdit = 1,
        ViOp_EditVi_EditPro = 2,
        ViOp_VisibleChange_NewPro = 3
    }
}
