namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 常量分组
    /// Users: BraveRel.BLL/src/ProductDataBll.PricesAndViewLists.cs
    /// </summary>
    public class ConstData
    {
        /// <summary>
        /// 非标权限号
        /// </summary>
        public enum NonManu
        {
            DisplayBuyerStore = 2000502,
            DisplayBySaler = 2000503,
            StockDisplay = 2000504
        }

        /// <summary>
        /// 预售/秒杀活动状态（值同 SalesPresellStateEnum：1进行中）
        /// </summary>
        public enum PresellState
        {
            ActivityStart = 1,
            AuditNoPass = 5
        }

        /// <summary>
        /// 预售活动类型（SalesPresell.Type：1预售 3秒杀）
        /// </summary>
        public enum SalesType
        {
            PreSell = 1,
            SeckillSell = 3
        }
    }
}
