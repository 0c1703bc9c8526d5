namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 门店审核状态（值同 DeliverShopAuditState：2通过）
    /// Users: BraveRel.DAL/src/DeliverShopInfoDal.cs
    /// </summary>
    public enum ShopAuditState
    {
        AuditSuccess = 2
    }
}
