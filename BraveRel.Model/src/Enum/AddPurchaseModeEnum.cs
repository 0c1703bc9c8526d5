namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 代客下单方式（按名称存于系统设置）
    /// Users: BraveRel.BLL/src/SystemSettingBLL.cs
    /// </summary>
    public enum AddPurchaseModeEnum
    {
        代客户添加
    }
}
