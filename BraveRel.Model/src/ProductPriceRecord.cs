/*
 * Holds one serializable record of a product price change. It stores who the record belongs to by
 * Guid, which product by long id, the old and new prices as decimals, integer codes for kind,
 * operation, update, source and effect state, and the timing. Each stored value sits in a private
 * field behind a plain get/set property with no checks, so any integer code or price, including a
 * negative one, is kept as given. The string properties after EffectState are separate display
 * values that nothing here fills or keeps in step with the codes, ids or dates beside them.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class ProductPriceRecord
	{
        private Guid _id;
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
        private Guid _manufacturersid;
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        private Guid _customerid;
        /// <summary>
        /// 瀹㈡埛
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }
        private long _productid;
        /// <summary>
        /// 浜у搧Id
        /// </summary>
        public long ProductId
        {
            get { return _productid; }
            set { _productid = value; }
        }
        /// <summary>
        /// Built anew from ProductId on every read, so it has no field of its own and is not saved
        /// by field-based serialization; a ProductId of 1234567890123 reads back as the text
        /// "1234567890123".
        /// </summary>
        public string ProductIdStr
        {
            get { return ProductId.ToString(); }
        }
        /// <summary>
        /// Any int is stored with no range check, and TypeName below is not derived from this
        /// value.
        /// </summary>
        private int _type;
        /// <summary>
        /// 浠锋牸褰㈡ 
        /// 0锛氭垚鏈环
        /// 1锛氭撼鐐硅郸
        /// 2锛氬鑹蹭环
        /// 3锛氬競鍦轰环
        /// 4锛氱洿鎺ラ攢鍞环
        /// </summary>
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Like Type, this is an unchecked integer code, and OperationTypeName is set separately
        /// from it.
        /// </summary>
        private int _operationtype;
        /// <summary>
        /// 鎿嶄綔蹇呭埗
        /// 0锛氫粎璁板綍
        /// 1锛氫粎鍚屾椆閲戠洏蹇呭埗浠锋牸
        /// 2锛氫粎鍚屾鐩存帴閿?敮淇濆埗浠锋牸
        /// 3锛氬悓姝ユ鏌滃強鐩存帴閿?敮浠锋牸锛堥棬搴楁棤绾夸笂浼樺厛绾э級
        /// 4锛氬叏閮ㄥ悓姝?
        /// </summary>
        public int OperationType
        {
            get { return _operationtype; }
            set { _operationtype = value; }
        }
        /// <summary>
        /// UpdateTypeName is the matching text property and is likewise set on its own; this class
        /// sets no link between the two.
        /// </summary>
        private int _updatetype;
        public int UpdateType
        {
            get { return _updatetype; }
            set { _updatetype = value; }
        }
        /// <summary>
        /// Signed long, so negative values are stored as given, and PriceLevelIdStr then begins
        /// with the current culture's negative sign.
        /// </summary>
        private long _pricelevelid;
        /// <summary>
        /// 浠锋牸绛夌骇
        /// -1:鏈灏嗕环鏍间笅鍙戠粰瀹㈡埛
        /// 0:鐩存帴閿?敮浠锋牸
        /// 1:閲戠洏浠锋牸
        /// </summary>
        public long PriceLevelId
        {
            get { return _pricelevelid; }
            set { _pricelevelid = value; }
        }
        /// <summary>
        /// Read-only text of PriceLevelId, recomputed on each read, so it always matches the
        /// current value.
        /// </summary>
        public string PriceLevelIdStr
        {
            get { return PriceLevelId.ToString(); }
        }
        /// <summary>
        /// Starts as Guid.Empty on a new instance and stays that way until a caller assigns it.
        /// </summary>
        private Guid _pricecustomerid;
        /// <summary>
        /// 閿?敮浠锋牸涓嬪彂瀹㈡埛
        /// </summary>
        public Guid PriceCustomerId
        {
            get { return _pricecustomerid; }
            set { _pricecustomerid = value; }
        }
        /// <summary>
        /// Both prices are unconstrained decimals, and nothing here works out their difference, so
        /// a change from 10.50 to 9.90 is just two stored values.
        /// </summary>
        private decimal _oldprice;
        /// <summary>
        /// 鏃т环
        /// </summary>
        public decimal OldPrice
        {
            get { return _oldprice; }
            set { _oldprice = value; }
        }
        private decimal _newprice;
        /// <summary>
        /// 鏂颁环
        /// </summary>
        public decimal NewPrice
        {
            get { return _newprice; }
            set { _newprice = value; }
        }
        /// <summary>
        /// Left at DateTime.MinValue until assigned; CreateTimeStr is not produced from it.
        /// </summary>
        private DateTime _createtime;
        /// <summary>
        /// 鍒涘缓鏃堕棿
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        private string _creater;
        /// <summary>
        /// 鍒涘缓浜?
        /// </summary>
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; }
        }
        private int _source;
        /// <summary>
        /// 璁板綍鏉ユ簮
        /// 0锛氭墜宸ヨ缃?
        /// 1锛氭弿鐮佽缃?
        /// 2锛氶摼鎺ヨ缃?
        /// </summary>
        public int Source
        {
            get { return _source; }
            set { _source = value; }
        }
        /// <summary>
        /// False on a new instance; nothing in this class sets it.
        /// </summary>
        private bool _isread;
        /// <summary>
        /// 鍙樻洿璁板綍鏄惁宸蹭笅鍙戯紙宸茶锛
        /// </summary>
        public bool IsRead
        {
            get { return _isread; }
            set { _isread = value; }
        }
        private DateTime _effecttime;
        /// <summary>
        /// 鐢熸晥鏃堕棿
        /// </summary>
        public DateTime EffectTime
        {
            get { return _effecttime; }
            set { _effecttime = value; }
        }
        /// <summary>
        /// Unchecked int that starts at 0 on a new instance; nothing here ties it to EffectTime.
        /// </summary>
        private int _effectstate;
        /// <summary>
        /// 鐢熸晥鐘舵
        /// 0:鏈敓鏁? 
        /// 1:宸茬敓鏁?
        /// -1:鎿嶄綔澶辫触
        /// </summary>
        public int EffectState
        {
            get { return _effectstate; }
            set { _effectstate = value; }
        }

        /// <summary>
        /// 鍙樻洿绫诲瀷鍚嶇О
        /// </summary>
        public string TypeName
        {
            get;
            set;
        }

        /// <summary>
        /// 鎿嶄綔蹇呴』鎻忚堪
        /// </summary>
        public string OperationTypeName
        {
            get;
            set;
        }
        /// <summary>
        /// 鎿嶄綔绫诲瀷鎻忚堪
        /// </summary>
        public string UpdateTypeName
        {
            get;
            set;
        }

        /// <summary>
        /// 浜у搧鍚嶇О
        /// </summary>
        public string ProductName
        {
            get;
            set;
        }
        /// <summary>
        /// 浜у搧缂栫爜
        /// </summary>
        public string ProductCode
        {
            get;
            set;
        }
        /// <summary>
        /// 浜у搧鍥剧墖
        /// </summary>
        public string ProductImg
        {
            get;
            set;
        }
        /// <summary>
        /// 浠锋牸绛夌骇鍚嶇О
        /// </summary>
        public string PriceLevelName
        {
            get;
            set;
        }
        /// <summary>
        /// 閿?敮浠锋牸涓嬪彂瀹㈡埛鍚嶇О
        /// </summary>
        public string PriceCustomerName
        {
            get;
            set;
        }
        /// <summary>
        /// formate鏃ユ湡
        /// </summary>
        public string CreateTimeStr
        {
            // Unlike ProductIdStr, this is a stored, settable string; reading it does not format
            // CreateTime, so it stays null until a caller assigns it.
            get;
            set;
        }

        /// <summary>
        /// The auto-properties from here to the end default to Guid.Empty, false and null, and
        /// nothing in this class links ProductCustomerId to CustomerId or SupplierId to
        /// SupplierName.
        /// </summary>
        public Guid ProductCustomerId { get; set; }

        public bool IsFromSupply { get; set; }

        public Guid SupplierId { get; set; }

        public string SupplierName { get; set; }

    }
}
