namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 物流单状态（值同 LogisticsState：4已签收/已入库）
    /// Users: BraveRel.DAL/src/LogisticsDataDal.cs
    /// </summary>
    public enum ShipmentsState
    {
        AlreadyInStock = 4
    }
}
