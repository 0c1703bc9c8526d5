/*
 * Serializable purchase order header. It holds a long Id, owner, customer and supplier Guids, an
 * order number and date, a buyer, a state code, an expected delivery date, creator and modifier
 * fields, and a supplier name. Four bool properties with the sf_ prefix sit in their own region
 * and are backed by private fields declared at the end of the class. Each property stores and
 * returns its field unchanged, so this class does not keep OrderState and the sf_ flags consistent
 * with each other. Several flags can be true at once.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class PurchaseOrders
	{
        private long _id;
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Text of Id built on each read; field-based serialization does not save it, and it comes
        /// back from Id.
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }
        private Guid _manufacturersid;
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        private Guid _customerid;
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }
        private Guid _supplierid;
        public Guid SupplierId
        {
            get { return _supplierid; }
            set { _supplierid = value; }
        }
        private string _pono;
        /// <summary>
        /// 閲囪喘鍗曞彿
        /// </summary>
        public string PONo
        {
            get { return _pono; }
            set { _pono = value; }
        }
        private DateTime _podate;
        /// <summary>
        /// 閲囪喘鏃ユ湡
        /// </summary>
        public DateTime PODate
        {
            get { return _podate; }
            set { _podate = value; }
        }
        private string _buyer;
        public string Buyer
        {
            get { return _buyer; }
            set { _buyer = value; }
        }
        private bool _release;
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }
        private string _remark;
        /// <summary>
        /// 澶囨敞
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        /// <summary>
        /// Unchecked int code that is 0 on a new instance.
        /// </summary>
        private int _orderstate;
        public int OrderState
        {
            get { return _orderstate; }
            set { _orderstate = value; }
        }
        /// <summary>
        /// DeliveryDate, CreateTime and ModifierDate all default to DateTime.MinValue, so an unset
        /// date can only be told from a real one by checking for that value.
        /// </summary>
        private DateTime _deliverydate;
        /// <summary>
        /// 棰勮浜よ揣鏃堕棿
        /// </summary>
        public DateTime DeliveryDate
        {
            get { return _deliverydate; }
            set { _deliverydate = value; }
        }
        /// <summary>
        /// Creater holds a name string and CreaterId holds a separate Guid; setting one does not
        /// update the other.
        /// </summary>
        private string _creater;
        /// <summary>
        /// 鍒涘缓浜虹己鐪佹椂鐢?鐢熸垚瀛楁
        /// </summary>
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; }
        }
        private Guid _createrid;
        /// <summary>
        /// 鍒涘缓浜?
        /// </summary>
        public Guid CreaterId
        {
            get { return _createrid; }
            set { _createrid = value; }
        }
        private DateTime _createtime;
        /// <summary>
        /// 鍒涘缓鏃堕棿
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        /// <summary>
        /// Modifier and ModifierDate are set on their own; changing other fields does not touch
        /// them.
        /// </summary>
        private string _modifier;
        /// <summary>
        /// 淇敼浜?缂洪渶瑕佹椂鐢?鐢熸垚瀛楁
        /// </summary>
        public string Modifier
        {
            get { return _modifier; }
            set { _modifier = value; }
        }
        private DateTime _modifierdate;
        /// <summary>
        /// 淇敼鏃堕棿
        /// </summary>
        public DateTime ModifierDate
        {
            get { return _modifierdate; }
            set { _modifierdate = value; }
        }

        /// <summary>
        /// Stored text that this class does not look up from SupplierId.
        /// </summary>
        private string _supplierName;
        /// <summary>
        /// 渚涘簲鍟嗗悕绉?
        /// </summary>
        public string SupplierName
        {
            get { return _supplierName; }
            set { _supplierName = value; }
        }


        #region "鑷畾涔夋祦绋嬫搷浣滃瓧娈"
        /// <summary>
        /// 鍏朵粬鍗曟嵁
        /// </summary>
        public bool sf_OtherOrder
        {
            // Each sf_ property only reads or writes its backing field below; none of them changes
            // OrderState or another flag.
            get { return _sf_OtherOrder; }
            set { _sf_OtherOrder = value; }
        }
        /// <summary>
        /// 寰呭鏍稿崟鎹?
        /// </summary>
        public bool sf_CheckWaitOrder
        {
            get { return _sf_CheckWaitOrder; }
            set { _sf_CheckWaitOrder = value; }
        }
        /// <summary>
        /// 宸插鏍稿崟鎹?
        /// </summary>
        public bool sf_CheckAudiOrder
        {
            get { return _sf_CheckAudiOrder; }
            set { _sf_CheckAudiOrder = value; }
        }
        /// <summary>
        /// 鍏ㄩ儴杞叆搴撳崟鎹?
        /// </summary>
        public bool sf_AllToStockIn
        {
            get { return _sf_AllToStockIn; }
            set { _sf_AllToStockIn = value; }
        }
        #endregion

        #region Private Property
        /// <summary>
        /// All four backing fields start as false on a new instance.
        /// </summary>
        private bool _sf_OtherOrder;

        private bool _sf_CheckWaitOrder;

        private bool _sf_CheckAudiOrder;

        private bool _sf_AllToStockIn;
        #endregion
    }
}
