using System;

namespace BraveRel.Model
{
    //盘点单明细表
    /// <summary>
    ///     盘点单明细表 实体类
    /// </summary>
    [Serializable]
    public class StockInventoryDetail
    {
        /// <summary>
        ///     Id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        ///     盘点单Id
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
        ///     修改前的数量
        /// </summary>
        public decimal OldQty { get; set; }

        /// <summary>
        ///     修改后的数量
        /// </summary>
        public decimal NewQty { get; set; }

        /// <summary>
        ///     修改量
        /// </summary>
        public decimal ModifyQty { get; set; }

        /// <summary>
        ///     备注
        /// </summary>
        public string Remark { get; set; }
    }
}
