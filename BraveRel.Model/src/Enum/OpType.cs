namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 单据操作类型（值同 BillOpType：11审核；金额修改接在 BillOpType 之后）
    /// Users: BraveRel.DAL/src/OrderDataDal.cs, BraveRel.DAL/src/ProceedsDataDal.cs
    /// </summary>
    public enum OpType
    {
        BillCheck = 11,
        MoneyModifications = 1001
    }
}
