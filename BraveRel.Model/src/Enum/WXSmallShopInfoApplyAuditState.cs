namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 小程序店铺申请审核状态（值同 WxSmallShopAuditState）
    /// Users: BraveRel.WebService/src/SmallService.cs
    /// </summary>
    public enum WXSmallShopInfoApplyAuditState
    {
        Audit = 1,
        Adopt = 2,
        Refuse = 3
    }
}
