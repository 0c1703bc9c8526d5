/*
 * Holds one output line of a supplier order. It has order, product and room keys, an output count,
 * a display order, a gift flag, a remark and a release flag.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class SupplierOrderOutput
    {
        #region Model
        private long _id;
        private long _orderid;
        private long _productid;
        private Guid _roomid;
        /// <summary>
        /// A decimal, so a fractional count such as 2.5 is kept exactly; no sign or range is
        /// enforced.
        /// </summary>
        private decimal _outputcount;
        private int _orderindex;
        private bool _isgift;
        private string _remark;
        private bool _release;
        public long Id { get { return _id; } set { _id = value; } }
        public string IdStr { get { return Id.ToString(); } }
        public long OrderId { get { return _orderid; } set { _orderid = value; } }
        /// <summary>
        /// OrderIdStr and ProductIdStr give the text form of the long keys; order 3001 gives
        /// "3001".
        /// </summary>
        public string OrderIdStr { get { return OrderId.ToString(); } }
        public long ProductId { get { return _productid; } set { _productid = value; } }
        public string ProductIdStr { get { return ProductId.ToString(); } }
        public Guid RoomId { get { return _roomid; } set { _roomid = value; } }
        public decimal OutputCount { get { return _outputcount; } set { _outputcount = value; } }
        public int OrderIndex { get { return _orderindex; } set { _orderindex = value; } }
        public bool IsGift { get { return _isgift; } set { _isgift = value; } }
        public string Remark { get { return _remark; } set { _remark = value; } }
        public bool Release { get { return _release; } set { _release = value; } }
        #endregion Model
    }
}
