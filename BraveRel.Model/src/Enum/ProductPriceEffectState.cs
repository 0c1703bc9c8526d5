namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 价格记录生效状态
    /// Users: BraveRel.BLL/src/SupplierProductBll.cs
    /// </summary>
    public enum ProductPriceEffectState
    {
        未生效 = 0
    }
}
