namespace BraveRel.Model
{
    /// <summary>
    /// Describes why one product failed an order check. ErrorType uses negative codes for
    /// availability and positive codes for quantity limits; only the fields for that error type
    /// matter.
    /// </summary>
    public class OrderProductError
    {
        /// <summary>
        /// 商品Id
        /// </summary>
        public long ProductId { get; set; }
        /// <summary>
        /// Text id for clients that lose precision on large longs.
        /// </summary>
        public string ProductIdStr
        {
            get { return ProductId.ToString(); }
        }

        /// <summary>
        /// 商品名
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 错误类型
        ///   -1 下架  -2:库存不足 1:最小购买数量  2:最大购买数量
        /// </summary>
        public int ErrorType { get; set; }

        /// <summary>
        /// 商品最小起订量
        /// </summary>
        public decimal MinOrderCount { get; set; }
        /// <summary>
        /// 商品最大起订量
        /// </summary>
        public decimal MaxOrderCount { get; set; }
        /// <summary>
        /// 商品订货可用库存
        /// </summary>
        public decimal StockQty { get; set; }
        /// <summary>
        /// 商品价格
        /// </summary>
        public decimal Price { get; set; }

    }
}
