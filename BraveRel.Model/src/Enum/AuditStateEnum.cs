namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 审核状态（分销员 AuditState=1 为通过）
    /// Users: BraveRel.BLL/src/WXPayBll.cs, BraveRel.WebService/src/CustomerOrderService.AddOrder.cs
    /// </summary>
    public enum AuditStateEnum
    {
        Pass = 1,
        Adopt = 1,
        NoAudit = 2
    }
}
