namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 使用端
    /// Users: BraveRel.WebService/src/CustomerOrderService.CartShareAndDistributorState.cs
    /// </summary>
    public enum EmUserType
    {
        员工端 = 3
    }
}
