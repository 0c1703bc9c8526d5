using System;

namespace BraveRel.Model
{
    //入库单明细表
    /// <summary>
    ///     入库单明细表 实体类
    /// </summary>
    [Serializable]
    public class StockInDetail
    {
        /// <summary>
        ///     Id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        ///     入库单Id
        /// </summary>
        public Guid BillId { get; set; }

        /// <summary>
        ///     行号
        /// </summary>
        public int RowNo { get; set; }

        /// <summary>
        ///     仓库Id
        /// </summary>
        public Guid RoomId { get; set; }

        /// <summary>
        ///     产品ID
        /// </summary>
        public long ProductId { get; set; }

        /// <summary>
        /// This is the product id as a string, to keep 64-bit precision.
        /// </summary>
        public string ProductIdStr
        {
            get { return ProductId.ToString(); }
        }

        /// <summary>
        ///     订单详细Id
        /// </summary>
        public long OrderId { get; set; }

        /// <summary>
        ///     数量
        /// </summary>
        public decimal Qty { get; set; }

        /// <summary>
        ///     价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        ///     备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        ///     是否定制化
        /// </summary>
        public bool IsCustomized { get; set; }

        /// <summary>
        ///     定制化内容
        /// </summary>
        public string CustomContent { get; set; }

        /// <summary>
        ///     委托出库数量
        /// </summary>
        public decimal CustomeOutQty { get; set; }
    }
}
