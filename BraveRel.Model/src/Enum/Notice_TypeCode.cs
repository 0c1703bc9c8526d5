namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 弹出通知的类别（Notice_Sys.Notice_Type）
    /// Users: BraveRel.WebService/src/SystemService.cs
    /// </summary>
    public enum Notice_TypeCode
    {
        /// <summary>系统公告</summary>
        System = 1
    }
}
