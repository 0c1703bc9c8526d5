/*
 * Carries one points order. Its stored fields are the manufacturer and customer keys, an order
 * number, int state and source codes, a decimal OrderPoint total, a receive-address id and audit
 * fields. Beyond those, many auto-properties hold one product line, names and contacts. The
 * receive address appears both as a ReceiveAddressData object and as flat fields, and none of
 * these is filled from the stored keys here. Computed text properties give ProductId and
 * ReceiveAddressId as strings, and CreateTimeStr formats CreateTime for display, so callers must
 * fill every part they need before reading it.
 */
namespace BraveRel.Model
{
    using System;
    
    [Serializable]
    public class MemberPointOrderData
    {
        private long _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        /// <summary>
        /// OrderNo is a string that is null on a new instance. No member generates it.
        /// </summary>
        private string _orderno;
        /// <summary>
        /// _orderstate and _ordersource are raw ints. OrderStateStr further down is a separate
        /// string that changes only when it is set.
        /// </summary>
        private int _orderstate;
        /// <summary>
        /// _orderpoint is decimal while ProductPoint below is int. The class does not compute
        /// OrderPoint from ProductPoint and OrderCount.
        /// </summary>
        private decimal _orderpoint;
        /// <summary>
        /// ReceiveAddressId is a plain long. Setting it neither loads ReceiveAddress nor changes
        /// the flat address fields.
        /// </summary>
        private long _receiveaddressid;
        private int _ordersource;
        private bool _release;
        private string _creater;
        private DateTime _createtime;
        private string _remark;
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
        
        public int OrderState
        {
            get
            {
                return this._orderstate;
            }
            set
            {
                this._orderstate = value;
            }
        }
        
        public decimal OrderPoint
        {
            get
            {
                return this._orderpoint;
            }
            set
            {
                this._orderpoint = value;
            }
        }
        
        public long ReceiveAddressId
        {
            get
            {
                return this._receiveaddressid;
            }
            set
            {
                this._receiveaddressid = value;
            }
        }
        
        public string ReceiveAddressIdStr
        {
            get
            {
                return this.ReceiveAddressId.ToString();
            }
        }
        
        public int OrderSource
        {
            get
            {
                return this._ordersource;
            }
            set
            {
                this._ordersource = value;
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
        
        /// <summary>
        /// ProductId is an auto-property, unlike the field-backed keys above, but its text twin
        /// works the same way.
        /// </summary>
        public long ProductId { get; set; }

        public string ProductIdStr
        {
            get
            {
                return this.ProductId.ToString();
            }
        }

        public Guid ProductCustomerId { get; set; }
        
        public Guid PointCustomerId { get; set; }
        
        public string ProductName { get; set; }
        
        public string ProductCode { get; set; }
        
        public string ProductImg { get; set; }
        
        public string ProductImgUrl { get; set; }
        
        public string PointLabelId { get; set; }
        
        public string PointLabelName { get; set; }
        
        public int ProductPoint { get; set; }
        
        public string UnitName { get; set; }
        
        public string CustomerName { get; set; }
        
        public string AgencyName { get; set; }
        
        /// <summary>
        /// OrderCount is decimal, so fractional counts are stored as given.
        /// </summary>
        public decimal OrderCount { get; set; }
        
        public string OrderStateStr { get; set; }
        
        public string LinkmanName { get; set; }
        
        public string LinkmanPhone { get; set; }
        
        public string KefuPhone { get; set; }

        /// <summary>
        /// Formats CreateTime with a fixed pattern in which HH is the 24-hour clock, so 9:05:07 PM
        /// shows as 21:05:07 in the time part. The colons are the current culture's time separator,
        /// not literal characters. An unset CreateTime gives year 0001.
        /// </summary>
        public string CreateTimeStr
        { 
            get 
            {
                return this.CreateTime.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
        
        /// <summary>
        /// ReceiveAddress is an object reference that starts null. It is not kept in step with
        /// ReceiveAddressId or with Consignee through Address, so code reading the flat fields must
        /// not expect them to follow it.
        /// </summary>
        public ReceiveAddressData ReceiveAddress { get; set; }
        
        public string Consignee { get; set; }
        
        public string ReceivePhone { get; set; }
        
        /// <summary>
        /// Province, City and Area are ints that default to 0.
        /// </summary>
        public int Province { get; set; }
        
        public int City { get; set; }
        
        public int Area { get; set; }
        
        public string Address { get; set; }
        
        /// <summary>
        /// ReceiveAddressInfo is a separate string, and no member builds it from the flat address
        /// fields.
        /// </summary>
        public string ReceiveAddressInfo { get; set; }
    }
}
