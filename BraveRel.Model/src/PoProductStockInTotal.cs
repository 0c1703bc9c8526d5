/*
 * Holds one stock-in total row keyed by a warehouse Guid and a product id, with a decimal
 * quantity. Each value is a plain get/set over its field with no checks, so a zero or negative Qty
 * is stored as given.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 仓库产品入库统计
    /// </summary>
    public class PoProductStockInTotal
    {
        private Guid _roomId;
        private long _productId;
        private Decimal _qty;
        /// <summary>
        /// 仓库Id
        /// </summary>
        public Guid RoomId
        {
            get { return _roomId; }
            set { _roomId = value; }
        }

        /// <summary>
        /// 产品编号
        /// </summary>
        public long ProductId
        {
            get { return _productId; }
            set { _productId = value; }
        }

        /// <summary>
        /// 基本单位入库数量
        /// </summary>
        public Decimal Qty
        {
            get { return _qty; }
            set { _qty = value; }
        }
    }
}
