namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 审核状态（分销员 AuditState=1 为通过）
    /// Users: BraveRel.BLL/WXPayBll.cs, BraveRel.WebService/CustomerOrderService.AddOrder.cs
    /// </summary>
    public enum AuditStateEnum
    {
        Pass = 1,
        Adopt = 1,
        NoAudit = 2
    }
}
