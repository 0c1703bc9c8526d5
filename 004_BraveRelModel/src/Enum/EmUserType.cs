namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 使用端
    /// Users: 006_BraveRelWebService/CustomerOrderService.15.cs
    /// </summary>
    public enum EmUserType
    {
        员工端 = 3
    }
}
