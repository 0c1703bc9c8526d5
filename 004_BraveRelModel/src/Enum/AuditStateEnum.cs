namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 审核状态（分销员 AuditState=1 为通过）
    /// Users: 001_BraveRelBLL/WXPayBll.cs, 006_BraveRelWebService/CustomerOrderService.9.cs
    /// </summary>
    public enum AuditStateEnum
    {
        Pass = 1,
        Adopt = 1,
        NoAudit = 2
    }
}
