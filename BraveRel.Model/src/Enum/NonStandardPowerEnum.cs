namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 非标权限号（NonStandardCheckPower 的 powerNo）（商品可视 = 332，同 Transform.VisibilityNumCode.Num332）
    /// Users: BraveRel.BLL/src/BLL.StockIn.cs, BraveRel.WebService/src/ProductService.SpecData.cs
    /// </summary>
    public enum NonStandardPowerEnum
    {
        商品可视 = 332,
        隐藏指定规格 = 2000516,
        NonStandardCombination = 2000517
    }
}
