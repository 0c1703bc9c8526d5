/*
 * Holds one stock row for a product in a room, under a customer and a manufacturer. It records
 * stock and actual quantities, safe, high, low and custom safe levels, an in-transit quantity, a
 * price, a state and timestamps. All quantities are decimals set one by one, and none is computed
 * from another. Changing StockQty leaves FactQty and InTransitQty as they were.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class SupplierStock
    {
        #region Model
        private Guid _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        private Guid _roomid;
        private long _productid;
        private decimal _stockqty;
        private decimal _factqty;
        private decimal _safeqty;
        private decimal _highqty;
        private decimal _lowqty;
        private decimal _price;
        private int _state;
        private string _remark;
        private DateTime _updatetime;
        private DateTime _createtime;
        private bool _release;
        private decimal _intransitqty;
        private decimal _customsafeqty;
        /// <summary>
        /// Keyed by a Guid, so there is no IdStr; ProductIdStr is the only text form of a key here.
        /// </summary>
        public Guid Id { get { return _id; } set { _id = value; } }
        public Guid ManufacturersId { get { return _manufacturersid; } set { _manufacturersid = value; } }
        public Guid CustomerId { get { return _customerid; } set { _customerid = value; } }
        public Guid RoomId { get { return _roomid; } set { _roomid = value; } }
        public long ProductId { get { return _productid; } set { _productid = value; } }
        public string ProductIdStr { get { return ProductId.ToString(); } }
        public decimal StockQty { get { return _stockqty; } set { _stockqty = value; } }
        public decimal FactQty { get { return _factqty; } set { _factqty = value; } }
        public decimal SafeQty { get { return _safeqty; } set { _safeqty = value; } }
        /// <summary>
        /// Stored as plain values; nothing here checks that LowQty is at most HighQty or that
        /// StockQty lies between them.
        /// </summary>
        public decimal HighQty { get { return _highqty; } set { _highqty = value; } }
        public decimal LowQty { get { return _lowqty; } set { _lowqty = value; } }
        public decimal Price { get { return _price; } set { _price = value; } }
        public int State { get { return _state; } set { _state = value; } }
        public string Remark { get { return _remark; } set { _remark = value; } }
        public DateTime UpdateTime { get { return _updatetime; } set { _updatetime = value; } }
        public DateTime CreateTime { get { return _createtime; } set { _createtime = value; } }
        public bool Release { get { return _release; } set { _release = value; } }
        public decimal InTransitQty { get { return _intransitqty; } set { _intransitqty = value; } }
        public decimal CustomSafeQty { get { return _customsafeqty; } set { _customsafeqty = value; } }
        #endregion Model
    }
}
