/*
 * Holds one line of a points order, tied to the order by OrderId and to a product by ProductId. It
 * carries an int Point and an OldPoint, a decimal OrderCount, a gift flag, a unit with its
 * UnitCount and Conversion, an order index, an int State, a remark and a Release flag. Every value
 * is stored as given. The class computes nothing beyond the text forms of its four long keys.
 */
namespace BraveRel.Model
{
    using System;
    
    [Serializable]
    public class MemberPointOrderDetail
    {
        private long _id;
        private long _orderid;
        private long _productid;
        /// <summary>
        /// _point and _oldpoint are independent ints. Setting Point does not move its previous
        /// value into OldPoint.
        /// </summary>
        private int _point;
        /// <summary>
        /// OrderCount, UnitCount and Conversion are decimal and unrelated in code. With UnitCount 2
        /// and Conversion 12, the class does not set OrderCount to 24, so any such arithmetic must
        /// be done before assignment.
        /// </summary>
        private decimal _ordercount;
        /// <summary>
        /// IsGift is just a flag. A gift line still stores whatever Point it was given.
        /// </summary>
        private bool _isgift;
        private int _oldpoint;
        /// <summary>
        /// UnitId only stores the unit's key, and UnitIdStr reads "0" when it is unset.
        /// </summary>
        private long _unitid;
        private decimal _unitcount;
        private decimal _conversion;
        /// <summary>
        /// OrderIndex has no uniqueness rule here, so lines of one order may share a value.
        /// </summary>
        private int _orderindex;
        /// <summary>
        /// _state is an int with no named values here, and it reads 0 on a new instance.
        /// </summary>
        private int _state;
        private string _remark;
        private bool _release;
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
        
        public string IdStr
        {
            get
            {
                return this.Id.ToString();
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

        public int Point
        {
            get
            {
                return this._point;
            }
            set
            {
                this._point = value;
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
        
        public bool IsGift
        {
            get
            {
                return this._isgift;
            }
            set
            {
                this._isgift = value;
            }
        }
        
        public int OldPoint
        {
            get
            {
                return this._oldpoint;
            }
            set
            {
                this._oldpoint = value;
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
    }
}
