/*
 * Holds one record of Guid, long, decimal, string, DateTime and bool values as a serializable
 * object, with no behaviour beyond storage. Each property reads or writes its own value, except
 * OpmIdStr, which is rebuilt from OpmId on every read. The first group of properties wraps
 * explicit private fields, and the members from OrderId onward are auto-properties. Binary
 * serialization writes both kinds, because auto-properties keep their values in hidden fields. No
 * property checks its value or relates to another, so any agreement between pairs such as RoomId
 * and RoomName, or UnitId and UnitName, depends on whoever fills the object.
 */
namespace BraveRel.Model
{
    using System;

    [Serializable]
    public class StockInCustomSpec
    {
        /// <summary>
        /// Until set, these fields hold their defaults: Guid.Empty for the Guid fields, 0 for the
        /// numbers, false for _release, DateTime.MinValue for _createtime and null for _remark.
        /// </summary>
        private Guid _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        private long _opmid;
        private decimal _stockinqty;
        private int _stockinstate;
        private Guid _roomid;
        private string _remark;
        private DateTime _createtime;
        private bool _release;

        public Guid Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        public Guid ManufacturersId
        {
            get
            {
                return this._manufacturersid;
            }
            set
            {
                this._manufacturersid = value;
            }
        }

        public Guid CustomerId
        {
            get
            {
                return this._customerid;
            }
            set
            {
                this._customerid = value;
            }
        }

        public long OpmId
        {
            get
            {
                return this._opmid;
            }
            set
            {
                this._opmid = value;
            }
        }

        /// <summary>
        /// Read-only and recomputed with long.ToString on each read, so it follows later changes to
        /// OpmId and gives deserializers nothing to fill; for example, OpmId 9007199254740993
        /// yields every digit, although a double would round that value to 9007199254740992.
        /// </summary>
        public string OpmIdStr
        {
            get
            {
                return this.OpmId.ToString();
            }
        }

        public decimal StockInQty
        {
            get
            {
                return this._stockinqty;
            }
            set
            {
                this._stockinqty = value;
            }
        }

        public int StockInState
        {
            get
            {
                return this._stockinstate;
            }
            set
            {
                this._stockinstate = value;
            }
        }

        public Guid RoomId
        {
            get
            {
                return this._roomid;
            }
            set
            {
                this._roomid = value;
            }
        }

        public string Remark
        {
            get
            {
                return this._remark;
            }
            set
            {
                this._remark = value;
            }
        }

        public DateTime CreateTime
        {
            get
            {
                return this._createtime;
            }
            set
            {
                this._createtime = value;
            }
        }

        public bool Release
        {
            get
            {
                return this._release;
            }
            set
            {
                this._release = value;
            }
        }

        /// <summary>
        /// From here on, members are auto-properties. OrderCount, UnitCount, Conversion and Price
        /// are independent decimals, and nothing here computes one of them from the others.
        /// </summary>
        public long OrderId { get; set; }

        public string OrderNo { get; set; }

        public long ProductId { get; set; }

        public decimal OrderCount { get; set; }

        public decimal UnitCount { get; set; }

        public long UnitId { get; set; }

        public string UnitName { get; set; }

        public decimal Conversion { get; set; }

        public decimal Price { get; set; }

        public string CustomSpecs { get; set; }

        public string ProductCode { get; set; }

        public string ProductName { get; set; }

        public Guid ProductCustomerId { get; set; }

        public string AffiliationId { get; set; }

        public string ModelNum { get; set; }

        public string ImgName { get; set; }

        public string CustomerName { get; set; }

        public int StockOutState { get; set; }

        public long StockUnitId { get; set; }

        public string StockUnitName { get; set; }

        public string RoomName { get; set; }
    }
}
