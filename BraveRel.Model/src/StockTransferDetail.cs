/*
 * Holds one transfer line as a serializable object: a Guid Id, a long StockTransferId, a product
 * by long ProductId with a decimal Qty, and product display fields. Each property maps to its own
 * field. StockTransferIdStr and ProductIdStr are computed from their longs on every read. Qty
 * accepts any decimal, including zero or a negative value, because nothing here checks it.
 */
namespace BraveRel.Model
{
    using System;

    [Serializable]
    public class StockTransferDetail
    {
        private Guid _id;
        private long _stocktransferid;
        private long _productid;
        private decimal _qty;
        private string _description;
        /// <summary>
        /// These strings have no initializer and start null. _ProductCustomerId is set explicitly
        /// to Guid.Empty, which is also its default.
        /// </summary>
        private string _ProductCode;
        private string _ProductName;
        private string _ImgName;
        private string _ModelNum;
        private string _UnitName;
        private Guid _ProductCustomerId = Guid.Empty;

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

        public long StockTransferId
        {
            get
            {
                return this._stocktransferid;
            }
            set
            {
                this._stocktransferid = value;
            }
        }

        /// <summary>
        /// Read-only; long.ToString runs on each read, so StockTransferId 9007199254740993 comes
        /// back with every digit, which a double would round to 9007199254740992.
        /// </summary>
        public string StockTransferIdStr
        {
            get
            {
                return this.StockTransferId.ToString();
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

        public decimal Qty
        {
            get
            {
                return this._qty;
            }
            set
            {
                this._qty = value;
            }
        }

        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {
                this._description = value;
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

        public string UnitName
        {
            get
            {
                return this._UnitName;
            }
            set
            {
                this._UnitName = value;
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
        /// IsFromSupply is false and SupplierId is Guid.Empty until set; nothing here requires a
        /// SupplierId when IsFromSupply is true.
        /// </summary>
        public bool IsFromSupply { get; set; }

        public Guid SupplierId { get; set; }
    }
}
