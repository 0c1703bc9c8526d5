namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 导出模块
    /// Users: BraveRel.WebService/src/CustomerOrderService.RegistrationAndMultiLevel.cs
    /// </summary>
    public enum ExportMoudulProduct
    {
        Order = 1
    }
}
