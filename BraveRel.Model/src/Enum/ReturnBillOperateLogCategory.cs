namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 退货单操作日志类别（值同 EnumReturnBillCategoryDesc：GeSaveDesctionByValue 按值取其说明）
    /// Users: BraveRel.BLL/src/ReturnBillBll.cs
    /// </summary>
    public enum ReturnBillOperateLogCategory
    {
        /// <summary>
        /// = Update（修改/补充信息）
        /// </summary>
        ADDINFO = 2,
        DONE = 100
    }
}
