namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 厂商权限号
    /// Users: 001_BraveRelBLL/ProductPriceRecordBll.cs
    /// </summary>
    public enum UserPowerEnum
    {
        DropShip = 2000512
    }
}
