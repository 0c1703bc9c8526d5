/*
 * Stores, for one product and stock room, two decimal quantities (InventoryQty and VirtualQty)
 * together with owner Guids, creator and modifier strings and two times, as a serializable object.
 * Each property reads and writes its own field. ProductIdStr is the only computed member, and it
 * is built from ProductId on every read. The two quantities are independent: nothing here derives
 * VirtualQty from InventoryQty or limits either one.
 */
namespace BraveRel.Model
{
    using System;

    [Serializable]
    public class StockVirtual
    {
        private Guid _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        private long _productid;
        /// <summary>
        /// _inventoryqty and _virtualqty both start at 0 and accept any decimal, including negative
        /// values.
        /// </summary>
        private decimal _inventoryqty;
        private Guid _stockroomid;
        /// <summary>
        /// Both times default to DateTime.MinValue. No setter stamps them, so changing another
        /// property leaves UpdateTime unchanged.
        /// </summary>
        private DateTime _createtime;
        private DateTime _updatetime;
        private string _remark;
        private string _creater;
        private string _modifier;
        private bool _release;
        private decimal _virtualqty;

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

        public long ProductId
        {
            get
            {
                return this._productid;
            }
            set
            {
                this._productid = value;
            }
        }

        /// <summary>
        /// Read-only and rebuilt with long.ToString on every read; ProductId 9007199254740993 keeps
        /// all of its digits, although a double cannot hold it exactly.
        /// </summary>
        public string ProductIdStr
        {
            get
            {
                return this.ProductId.ToString();
            }
        }

        public decimal InventoryQty
        {
            get
            {
                return this._inventoryqty;
            }
            set
            {
                this._inventoryqty = value;
            }
        }

        public Guid StockRoomId
        {
            get
            {
                return this._stockroomid;
            }
            set
            {
                this._stockroomid = value;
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

        public DateTime UpdateTime
        {
            get
            {
                return this._updatetime;
            }
            set
            {
                this._updatetime = value;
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

        public string Creater
        {
            get
            {
                return this._creater;
            }
            set
            {
                this._creater = value;
            }
        }

        public string Modifier
        {
            get
            {
                return this._modifier;
            }
            set
            {
                this._modifier = value;
            }
        }

        /// <summary>
        /// Release is a plain bool that is false on a new object, and no other member here reads
        /// it.
        /// </summary>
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

        public decimal VirtualQty
        {
            get
            {
                return this._virtualqty;
            }
            set
            {
                this._virtualqty = value;
            }
        }
    }
}
