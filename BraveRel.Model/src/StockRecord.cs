/*
 * Holds one stock record as a serializable object: identifiers, the decimals StockQty and
 * OldStockQty, the ints Type and Source, and display strings for the product and customer. Each
 * property wraps one private field. IdStr and ProductIdStr are string forms rebuilt from Id and
 * ProductId on each read. The nested Types enum names the two Type values, 2 and 1. Nothing ties
 * the int Type to that enum or checks any quantity, so callers set each value as given.
 */
namespace BraveRel.Model
{
    using System;

    [Serializable]
    public class StockRecord
    {
        private long _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        private DateTime _createtime;
        private long _productid;
        private Guid _stockroomid;
        private decimal _stockqty;
        private decimal _oldstockqty;
        private int _type;
        private string _remark;
        private int _source;
        private string _creater;
        private string _orderno;
        /// <summary>
        /// These five strings start as string.Empty, so on a fresh object their getters return ""
        /// rather than null, unlike Remark, Creater and OrderNo above; the setters do no checking,
        /// so assigning null still stores null.
        /// </summary>
        private string _ProductName = string.Empty;
        private string _CustomerName = string.Empty;
        private string _ImgName = string.Empty;
        private string _ProductCode = string.Empty;
        private string _ModelNum = string.Empty;
        /// <summary>
        /// The explicit Guid.Empty is the same value a Guid field holds without an initializer, so
        /// this line changes nothing at run time.
        /// </summary>
        private Guid _ProductCustomerId = Guid.Empty;

        public long Id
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

        /// <summary>
        /// Read-only and computed from Id with long.ToString on every read; Id 9007199254740993
        /// gives all of its digits, although a double cannot hold that value exactly.
        /// </summary>
        public string IdStr
        {
            get
            {
                return this.Id.ToString();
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

        public string ProductIdStr
        {
            get
            {
                return this.ProductId.ToString();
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

        /// <summary>
        /// StockQty and OldStockQty are separate decimals. Nothing here computes a difference
        /// between them (for example, 12 and 10 stay two stored numbers), so any such subtraction
        /// is left to callers.
        /// </summary>
        public decimal StockQty
        {
            get
            {
                return this._stockqty;
            }
            set
            {
                this._stockqty = value;
            }
        }

        public decimal OldStockQty
        {
            get
            {
                return this._oldstockqty;
            }
            set
            {
                this._oldstockqty = value;
            }
        }

        /// <summary>
        /// Type is a plain int that starts at 0, which matches no member of Types. To store a Types
        /// value, cast it: (int)Types.Add gives 2 and (int)Types.Delete gives 1. The setter also
        /// accepts any other int.
        /// </summary>
        public int Type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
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

        public int Source
        {
            get
            {
                return this._source;
            }
            set
            {
                this._source = value;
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

        public string OrderNo
        {
            get
            {
                return this._orderno;
            }
            set
            {
                this._orderno = value;
            }
        }

        public string ProductName
        {
            get
            {
                return this._ProductName;
            }
            set
            {
                this._ProductName = value;
            }
        }

        public string CustomerName
        {
            get
            {
                return this._CustomerName;
            }
            set
            {
                this._CustomerName = value;
            }
        }

        public string ProductCode
        {
            get
            {
                return this._ProductCode;
            }
            set
            {
                this._ProductCode = value;
            }
        }

        public string ModelNum
        {
            get
            {
                return this._ModelNum;
            }
            set
            {
                this._ModelNum = value;
            }
        }

        public string ImgName
        {
            get
            {
                return this._ImgName;
            }
            set
            {
                this._ImgName = value;
            }
        }

        public Guid ProductCustomerId
        {
            get
            {
                return this._ProductCustomerId;
            }
            set
            {
                this._ProductCustomerId = value;
            }
        }

        /// <summary>
        /// These three are auto-properties. IsFromSupply stays false and SupplierId stays
        /// Guid.Empty until set, and no code here keeps the two consistent with each other.
        /// </summary>
        public int CustomType { get; set; }

        public bool IsFromSupply { get; set; }

        public Guid SupplierId { get; set; }

        // Named by DAL ReturnBillDal as StockRecord.Types
        /// <summary>
        /// 库存流水类型（Type；值同 EnumStockRecordType：2入库 1出库）
        /// </summary>
        public enum Types
        {
            /// <summary>
            /// The explicit numbers keep the enum in step with the stored int Type. Reordering the
            /// members would not change them, but editing these numbers would change what a cast
            /// produces for Type values already stored.
            /// </summary>
            Add = 2,
            Delete = 1
        }
    }
}
