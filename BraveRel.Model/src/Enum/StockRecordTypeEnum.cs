namespace BraveRel.Model.Enum
{
    /// <summary>
    /// Flow type codes written to stock records as strings.
    /// </summary>
    public struct Struct_FlowType
    {
        /// <summary>
        /// 采购入库
        /// </summary>
        public const string FlowType_Purchase = "F100";

        /// <summary>
        /// 采购退回
        /// </summary>
        public const string FlowType_ReturnBill = "F200";
    }

    /// <summary>
    /// Sign written on a stock record: + adds stock and - takes it away.
    /// </summary>
    public struct Struct_StockRecordSymbol
    {
        /// <summary>
        /// 正
        /// </summary>
        public const string Add = "+";

        /// <summary>
        /// 负
        /// </summary>
        public const string Minus = "-";
    }
}
