namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 价格记录生效状态（0未生效 1已生效）
    /// Users: BraveRel.DAL/src/ProductPriceRecordDal.cs
    /// </summary>
    public enum ProductValuationEffectStatusEnum
    {
        Wait = 0,
        Typed = 1
    }
}
