namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 厂商权限号
    /// Users: BraveRel.BLL/src/ProductPriceRecordBll.cs
    /// </summary>
    public enum UserPowerEnum
    {
        DropShip = 2000512
    }
}
