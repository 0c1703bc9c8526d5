namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 商品可见性变更范围
    /// Users: BraveRel.DAL/src/ProductVisibleDal.cs
    /// </summary>
    public enum OperatorType
    {
        产品变更_区域 = 1,
        产品变更_片区 = 2,
        产品变更_终端 = 3
    }
}
