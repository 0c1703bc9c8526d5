/*
 * Holds one point-change log line for a customer under a ManufacturersId. It records the item id
 * it refers to, the int Point change, a Type code, display and release flags, a remark, a
 * CustomerPoint figure and an OrderPrice. The trailing auto-properties carry names, contact
 * details and a SurplusPoint for display, none of which the class computes from the stored fields.
 * The nested TypeEnum names one Type value, so code can compare Type with
 * (int)TypeEnum.DeductByOrder instead of a bare number.
 */
namespace BraveRel.Model
{
    using System;
    
    [Serializable]
    public class MemberPointCustomerLog
    {
        private long _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        /// <summary>
        /// ItemId is a long that the class does not tie to Type. ItemIdStr gives it as text,
        /// reading "0" when unset.
        /// </summary>
        private long _itemid;
        /// <summary>
        /// Point and CustomerPoint are separate ints. No member adds Point into CustomerPoint or
        /// SurplusPoint, so Point -50 with CustomerPoint 300 is stored exactly as given.
        /// </summary>
        private int _point;
        private int _type;
        /// <summary>
        /// IsShow and Release are independent flags. A new instance has both false.
        /// </summary>
        private bool _isshow;
        private DateTime _createtime;
        private bool _release;
        private string _remark;
        private int _customerpoint;
        /// <summary>
        /// OrderPrice is decimal while the point figures are int, and nothing here converts one
        /// into the other.
        /// </summary>
        private decimal _orderprice;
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
        
        public long ItemId
        {
            get
            {
                return this._itemid;
            }
            set
            {
                this._itemid = value;
            }
        }
        
        public string ItemIdStr
        {
            get
            {
                return this.ItemId.ToString();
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
        
        public bool IsShow
        {
            get
            {
                return this._isshow;
            }
            set
            {
                this._isshow = value;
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
        
        public int CustomerPoint
        {
            get
            {
                return this._customerpoint;
            }
            set
            {
                this._customerpoint = value;
            }
        }
        
        public decimal OrderPrice
        {
            get
            {
                return this._orderprice;
            }
            set
            {
                this._orderprice = value;
            }
        }
        
        public string CustomerName { get; set; }
        
        /// <summary>
        /// SurplusPoint is an auto-property of its own. It is not computed from Point or
        /// CustomerPoint.
        /// </summary>
        public int SurplusPoint { get; set; }
        
        public string LinkmanName { get; set; }
        
        public string LinkmanPhone { get; set; }
        
        public string AgencyName { get; set; }
        
        /// <summary>
        /// TypeName and PointCustomerTypeName are plain strings, not derived from Type or
        /// PointCustomerType. Setting Type to 203 leaves TypeName unchanged.
        /// </summary>
        public string TypeName { get; set; }
        
        public int PointCustomerType { get; set; }
        
        public string PointCustomerTypeName { get; set; }

        /// <summary>
        /// 积分变动类型（与 MemberPointType 取值一致；203 为订单抵扣）
        /// </summary>
        public enum TypeEnum
        {
            /// <summary>
            /// Type stays an int, so any value other than 203 is still legal in a row. The enum
            /// names only this one, and (int)TypeEnum.DeductByOrder is 203.
            /// </summary>
            DeductByOrder = 203
        }
    }
}
