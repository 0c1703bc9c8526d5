/*
 * Holds one line keyed to a bill through BillId. It has a row number, room, product and spec keys,
 * quantity, price, remark, an order key and customization fields. No value is checked.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class SupplierStockInDetail
    {
        #region Model
        private Guid _id;
        private Guid _billid;
        private int _rowno;
        private Guid _roomid;
        private long _productid;
        private long _spectid;
        private decimal _qty;
        private decimal _price;
        private string _remark;
        private long _orderid;
        private bool _iscustomized;
        private string _customcontent;
        private decimal _customeoutqty;
        public Guid Id { get { return _id; } set { _id = value; } }
        public Guid BillId { get { return _billid; } set { _billid = value; } }
        /// <summary>
        /// A plain int; nothing here keeps row numbers unique or consecutive within a bill.
        /// </summary>
        public int RowNo { get { return _rowno; } set { _rowno = value; } }
        public Guid RoomId { get { return _roomid; } set { _roomid = value; } }
        public long ProductId { get { return _productid; } set { _productid = value; } }
        public string ProductIdStr { get { return ProductId.ToString(); } }
        public long SpectId { get { return _spectid; } set { _spectid = value; } }
        /// <summary>
        /// Text form of SpectId; 12 gives "12".
        /// </summary>
        public string SpectIdStr { get { return SpectId.ToString(); } }
        public decimal Qty { get { return _qty; } set { _qty = value; } }
        public decimal Price { get { return _price; } set { _price = value; } }
        public string Remark { get { return _remark; } set { _remark = value; } }
        public long OrderId { get { return _orderid; } set { _orderid = value; } }
        public string OrderIdStr { get { return OrderId.ToString(); } }
        public bool IsCustomized { get { return _iscustomized; } set { _iscustomized = value; } }
        public string CustomContent { get { return _customcontent; } set { _customcontent = value; } }
        /// <summary>
        /// A decimal like Qty but set on its own and never compared with Qty. CustomContent is free
        /// text whether IsCustomized is true or false.
        /// </summary>
        public decimal CustomeOutQty { get { return _customeoutqty; } set { _customeoutqty = value; } }
        #endregion Model
    }
}
