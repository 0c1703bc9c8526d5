namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 厂商库服务器类型（ManuConnManager.xml ServerType）
    /// Users: BraveRel.DAL/src/DBSetting.cs
    /// </summary>
    public enum DatabaseType
    {
        RdsSqlServer = 2
    }
}
