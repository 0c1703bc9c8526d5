namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 使用端
    /// Users: BraveRel.WebService/CustomerOrderService.15.cs
    /// </summary>
    public enum EmUserType
    {
        员工端 = 3
    }
}
