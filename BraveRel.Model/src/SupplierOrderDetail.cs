/*
 * Holds one order line as a serializable object: a product by long ProductId with a Price and an
 * OrderCount, unit data (UnitId, UnitCount and Conversion), an int State, a Remark, a Release flag
 * and a commission percent. Each property is a plain get and set over its own field, and the five
 * *Str properties rebuild strings from their long ids on every read. Nothing here multiplies Price
 * by a count or applies Conversion, so any line total or unit conversion is done by the caller.
 * SupplierOrderId is a long, the same type as SupplierOrder.Id.
 */
namespace BraveRel.Model
{
    using System;

    [Serializable]
    public class SupplierOrderDetail
    {
        private long _id;
        private long _supplierorderid;
        /// <summary>
        /// _orderid is a long here, while SupplierOrder stores OrderId as a string, so comparing
        /// the two needs a conversion such as OrderIdStr.
        /// </summary>
        private long _orderid;
        private long _productid;
        private decimal _price;
        private decimal _ordercount;
        private int _orderindex;
        /// <summary>
        /// _unitid, _unitcount and _conversion are independent. Setting UnitCount does not update
        /// OrderCount through Conversion; for example, UnitCount 2 with Conversion 12 leaves
        /// OrderCount at whatever was last set, not 24.
        /// </summary>
        private long _unitid;
        private decimal _unitcount;
        private decimal _conversion;
        private int _state;
        private string _remark;
        private bool _release;
        /// <summary>
        /// _procommissionpercent is a decimal with no range check, and this type does not fix
        /// whether 5 or 0.05 stands for five percent.
        /// </summary>
        private decimal _procommissionpercent;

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
        /// IdStr, SupplierOrderIdStr, OrderIdStr, ProductIdStr and UnitIdStr are read-only and call
        /// long.ToString each time. Id 9007199254740993 yields all of its digits, which a double
        /// would round to 9007199254740992.
        /// </summary>
        public string IdStr
        {
            get
            {
                return this.Id.ToString();
            }
        }

        public long SupplierOrderId
        {
            get
            {
                return this._supplierorderid;
            }
            set
            {
                this._supplierorderid = value;
            }
        }

        public string SupplierOrderIdStr
        {
            get
            {
                return this.SupplierOrderId.ToString();
            }
        }

        public long OrderId
        {
            get
            {
                return this._orderid;
            }
            set
            {
                this._orderid = value;
            }
        }

        public string OrderIdStr
        {
            get
            {
                return this.OrderId.ToString();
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

        public decimal Price
        {
            get
            {
                return this._price;
            }
            set
            {
                this._price = value;
            }
        }

        public decimal OrderCount
        {
            get
            {
                return this._ordercount;
            }
            set
            {
                this._ordercount = value;
            }
        }

        public int OrderIndex
        {
            get
            {
                return this._orderindex;
            }
            set
            {
                this._orderindex = value;
            }
        }

        public long UnitId
        {
            get
            {
                return this._unitid;
            }
            set
            {
                this._unitid = value;
            }
        }

        public string UnitIdStr
        {
            get
            {
                return this.UnitId.ToString();
            }
        }

        public decimal UnitCount
        {
            get
            {
                return this._unitcount;
            }
            set
            {
                this._unitcount = value;
            }
        }

        public decimal Conversion
        {
            get
            {
                return this._conversion;
            }
            set
            {
                this._conversion = value;
            }
        }

        public int State
        {
            get
            {
                return this._state;
            }
            set
            {
                this._state = value;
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

        public decimal ProCommissionPercent
        {
            get
            {
                return this._procommissionpercent;
            }
            set
            {
                this._procommissionpercent = value;
            }
        }

        /// <summary>
        /// IsDelProduct is an int rather than a bool, so values other than 0 and 1 are accepted.
        /// NewOrderCount and OrderCostPrice sit beside OrderCount and Price with no link to them.
        /// </summary>
        public int IsDelProduct { get; set; }

        public decimal NewOrderCount { get; set; }

        public decimal OrderCostPrice { get; set; }
    }
}
