using System.Collections.Generic;

namespace BraveRel.Model.OpenModel.ZalreRel
{
    /// <summary>
    /// 商品库存同步
    /// </summary>
    public class LZProductStockInfo
    {
        /// <summary>
        /// 是否厂家库存
        /// </summary>
        public bool IsManu { get; set; }

        /// <summary>
        /// 经销商编码
        /// </summary>
        public string DistributorCode { get; set; }

        /// <summary>
        /// 仓库编码
        /// </summary>
        public string StockRoomCode { get; set; }

        /// <summary>
        /// 商品库存
        /// </summary>
        public List<StockProInfo> ProductList { get; set; }
    }

    /// <summary>
    /// 商品库存 商品
    /// </summary>
    public class StockProInfo
    {
        /// <summary>
        /// 商品编码
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// 实际库存
        /// </summary>
        public decimal FactQty { get; set; }
    }
}
