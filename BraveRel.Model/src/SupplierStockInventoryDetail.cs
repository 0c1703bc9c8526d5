/*
 * Holds one counted line of an inventory bill. It has a bill key, a row number, room and product
 * keys, old, new and modified quantities, and a remark.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class SupplierStockInventoryDetail
    {
        #region Model
        private Guid _id;
        private Guid _billid;
        private int _rowno;
        private Guid _roomid;
        private long _productid;
        private decimal _oldqty;
        private decimal _newqty;
        private decimal _modifyqty;
        private string _remark;
        public Guid Id { get { return _id; } set { _id = value; } }
        public Guid BillId { get { return _billid; } set { _billid = value; } }
        public int RowNo { get { return _rowno; } set { _rowno = value; } }
        public Guid RoomId { get { return _roomid; } set { _roomid = value; } }
        public long ProductId { get { return _productid; } set { _productid = value; } }
        public string ProductIdStr { get { return ProductId.ToString(); } }
        public decimal OldQty { get { return _oldqty; } set { _oldqty = value; } }
        public decimal NewQty { get { return _newqty; } set { _newqty = value; } }
        /// <summary>
        /// Set apart from OldQty and NewQty. For OldQty 10 and NewQty 7 it stays 0 until assigned,
        /// as nothing here computes 7 - 10 = -3.
        /// </summary>
        public decimal ModifyQty { get { return _modifyqty; } set { _modifyqty = value; } }
        public string Remark { get { return _remark; } set { _remark = value; } }
        #endregion Model
    }
}
