namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 经销商可用状态
    /// Users: BraveRel.DAL/src/LiveBroadcastDal.cs
    /// </summary>
    public enum IsAgencyOpenState
    {
        不可用 = 0
    }
}
