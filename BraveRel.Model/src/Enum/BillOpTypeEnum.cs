namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 单据操作类型（接 BillOpType）
    /// Users: BraveRel.WebService/src/CustomerCustomerService.asmx.cs
    /// </summary>
    public enum BillOpTypeEnum
    {
        SupLogisticsReceipt = 1002
    }
}
