namespace BraveRel.Model.Enum
{
    /// <summary>
    /// DAL 方法返回码
    /// Users: BraveRel.DAL/src/ReturnBillDal.cs
    /// </summary>
    public enum ReturnVal
    {
        Success = 1,
        Failed = 0,
        NotData = -1,
        NotDetailData = -2,
        /// <summary>
        /// 已存在
        /// </summary>
        Exis = -3,
        Cun = -4,
        In = -5,
        Out = -6
    }
}
