namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 导出模块
    /// Users: 006_BraveRelWebService/CustomerOrderService.3.cs
    /// </summary>
    public enum ExportMoudulProduct
    {
        Order = 1
    }
}
