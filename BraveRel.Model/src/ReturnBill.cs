/*
 * ReturnBill is a serializable record for one after-sales return. It holds the bill number, the
 * Guids of the parties, three integer state codes, audit stamps, logistics and contact text, and
 * display fields. Almost every property is a plain get/set over a private field with no checks, so
 * nulls, negative numbers and out-of-range codes are stored as given. IdStr, TotalRefund and
 * ExcelShowRefundAmount derive what they return. The nested enums name the integer codes held in
 * FlowState, RefundState and DataState, but nothing in the class converts or validates those
 * codes.
 */
using System;
using System.Collections.Generic;
namespace BraveRel.Model
{
	/// <summary>
	/// After-sales return bill. It mixes stored columns with display fields that queries fill in.
	/// </summary>
	[Serializable]
	public class ReturnBill
	{
        #region Public Property

        /// <summary>
        /// A long that reads 0 until assigned, so 0 can also mean an unsaved bill.
        /// </summary>
        private long _id;
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// IdStr has no backing field and is rebuilt from Id on each read, so Id 42 gives "42".
        /// Binary serialization stores fields only, so IdStr is never written to the stream.
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }
        private string _returnno;
        /// <summary>
        /// 鍞悗鍗曞彿
        /// </summary>
        public string ReturnNo
        {
            get { return _returnno; }
            set { _returnno = value; }
        }
        /// <summary>
        /// An unset Guid reads as Guid.Empty, which cannot be told apart from an explicitly cleared
        /// Guid.
        /// </summary>
        private Guid _manufacturersid;
        /// <summary>
        /// 鍘傚Guid
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        private Guid _customerid;
        /// <summary>
        /// 瀹㈡埛Guid
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }
        /// <summary>
        /// A plain int with no range check; the shown code gives no named values for it.
        /// </summary>
        private int _addtype;
        /// <summary>
        /// 鍞悗鍗曞垱寤烘柟寮
        /// </summary>
        public int AddType
        {
            get { return _addtype; }
            set { _addtype = value; }
        }
        private bool _isrelevanceorder;
        public bool IsRelevanceOrder
        {
            get { return _isrelevanceorder; }
            set { _isrelevanceorder = value; }
        }
        private bool _isback;
        /// <summary>
        /// 鍟嗗搧鏄惁杩樺簱瀛
        /// </summary>
        public bool IsBack
        {
            get { return _isback; }
            set { _isback = value; }
        }
        /// <summary>
        /// ExcelShowRefundAmount prefers this total whenever it is above zero, so a positive value
        /// here hides TotalRefund in that field.
        /// </summary>
        private decimal _approvedpricetotal;
        /// <summary>
        /// 鍞悗鍗曚环鏍煎悎璁?
        /// </summary>
        public decimal ApprovedPriceTotal
        {
            get { return _approvedpricetotal; }
            set { _approvedpricetotal = value; }
        }
        private Guid _instockoperid;
        /// <summary>
        /// 鎿嶄綔鑰頢uid
        /// </summary>
        public Guid InStockOperId
        {
            get { return _instockoperid; }
            set { _instockoperid = value; }
        }
        private string _instockopername;
        /// <summary>
        /// 鎿嶄綔鑰鍚嶇О
        /// </summary>
        public string InStockOperName
        {
            get { return _instockopername; }
            set { _instockopername = value; }
        }
        private string _externalnote;
        /// <summary>
        /// 瀵瑰鐨勫鐞嗘剰瑙
        /// </summary>
        public string ExternalNote
        {
            get { return _externalnote; }
            set { _externalnote = value; }
        }
        private string _internalnote;
        /// <summary>
        /// 鍐呴儴澶囨敞
        /// </summary>
        public string InternalNote
        {
            get { return _internalnote; }
            set { _internalnote = value; }
        }
        /// <summary>
        /// SendCargoDate is a non-nullable DateTime, so an unset date reads as DateTime.MinValue
        /// rather than null; the other DateTime fields behave the same way.
        /// </summary>
        private DateTime _sendcargodate;
        /// <summary>
        /// 瀹㈡埛鍙戣揣鏃堕棿
        /// </summary>
        public DateTime SendCargoDate
        {
            get { return _sendcargodate; }
            set { _sendcargodate = value; }
        }
        private string _logisticscompany;
        /// <summary>
        /// 鐗╂祦鍏徃
        /// </summary>
        public string LogisticsCompany
        {
            get { return _logisticscompany; }
            set { _logisticscompany = value; }
        }
        private string _logisticsno;
        /// <summary>
        /// 鐗╂祦鍗曞彿
        /// </summary>
        public string LogisticsNo
        {
            get { return _logisticsno; }
            set { _logisticsno = value; }
        }
        private string _returnlinkman;
        /// <summary>
        /// 閫?洏鑱旂郴浜
        /// </summary>
        public string ReturnLinkman
        {
            get { return _returnlinkman; }
            set { _returnlinkman = value; }
        }
        private string _returnphone;
        /// <summary>
        /// 閫?洏鑱旂郴鐢佃瘽
        /// </summary>
        public string ReturnPhone
        {
            get { return _returnphone; }
            set { _returnphone = value; }
        }
        private string _returnaddress;
        /// <summary>
        /// 閫?洏鍦板潃
        /// </summary>
        public string ReturnAddress
        {
            get { return _returnaddress; }
            set { _returnaddress = value; }
        }
        /// <summary>
        /// Holds a BillDataState code: 0 is Delete and 1 is Exist. Because int defaults to 0, a new
        /// bill reads as Delete until DataState is set.
        /// </summary>
        private int _datastate;
        /// <summary>
        /// 鏁版嵁鐘舵
        /// </summary>
        public int DataState
        {
            get { return _datastate; }
            set { _datastate = value; }
        }
        /// <summary>
        /// Holds a RefundFlowState code from 0 to 2. The default of 0 maps to NotTo.
        /// </summary>
        private int _refundstate;
        /// <summary>
        /// 閫?劍鐘舵
        /// </summary>
        public int RefundState
        {
            get { return _refundstate; }
            set { _refundstate = value; }
        }
        /// <summary>
        /// Holds a BillFlowState code. The default of 0 maps to Invalid, and any other int is
        /// accepted unchecked.
        /// </summary>
        private int _flowstate;
        /// <summary>
        /// 娴佺▼鐘舵(鏄庣粏寮傚父琛ㄥ崟)
        /// </summary>
        public int FlowState
        {
            get { return _flowstate; }
            set { _flowstate = value; }
        }
        private DateTime _createdate;
        /// <summary>
        /// 鍒涘缓鏃ユ湡
        /// </summary>
        public DateTime CreateDate
        {
            get { return _createdate; }
            set { _createdate = value; }
        }
        private Guid _createid;
        /// <summary>
        /// 鍒涘缓浜虹殑guid
        /// </summary>
        public Guid CreateId
        {
            get { return _createid; }
            set { _createid = value; }
        }
        private string _createname;
        /// <summary>
        /// 鍒涘缓浜虹殑鍚嶅瓧
        /// </summary>
        public string CreateName
        {
            get { return _createname; }
            set { _createname = value; }
        }
        private DateTime _lastupdatedate;
        /// <summary>
        /// 淇敼鏃堕棿
        /// </summary>
        public DateTime LastUpdateDate
        {
            get { return _lastupdatedate; }
            set { _lastupdatedate = value; }
        }
        private Guid _lastupdateid;
        /// <summary>
        /// 淇敼浜篏uid
        /// </summary>
        public Guid LastUpdateId
        {
            get { return _lastupdateid; }
            set { _lastupdateid = value; }
        }
        private string _lastupdatename;
        /// <summary>
        /// 淇敼浜虹殑鍚嶅瓧
        /// </summary>
        public string LastUpdateName
        {
            get { return _lastupdatename; }
            set { _lastupdatename = value; }
        }
        private Guid _customerstaffid;
        /// <summary>
        /// 閿?敭
        /// </summary>
        public Guid CustomerStaffId
        {
            get { return _customerstaffid; }
            set { _customerstaffid = value; }
        }
        /// <summary>
        /// Initialised explicitly to Guid.Empty, which is the same as the default.
        /// </summary>
        private Guid _QuarazoDataId = Guid.Empty;
        public Guid QuarazoDataId
        {
            get { return _QuarazoDataId; }
            set { _QuarazoDataId = value; }
        }

        private string _manufacturersName;
        public string ManufacturersName
        {
            get { return _manufacturersName; }
            set { _manufacturersName = value; }
        }

        private string _customerName;
        public string CustomerName
        {
            get { return _customerName; }
            set { _customerName = value; }
        }

        /// <summary>
        /// Auto-properties still keep a hidden field each, so they are serialized along with the
        /// explicit fields.
        /// </summary>
        public string CustomerStaffName { get; set; }
        public string CustomerReceiveAddress { get; set; }


        private string _instockroomName;
        public string InStockRoomName
        {
            get { return _instockroomName; }
            set { _instockroomName = value; }
        }
        private string _inStockNo;
        public string InStockNo
        {
            get { return _inStockNo; }
            set { _inStockNo = value; }
        }

        /// <summary>
        /// A long identifier, while City beside it is an int; the two are independent and neither
        /// is checked against the other.
        /// </summary>
        private long _attributionAreaId;
        /// <summary>
        /// 褰掑睘鍦扮悊鍖哄煙ID
        /// </summary>
        public long AttributionAreaId
        {
            get { return _attributionAreaId; }
            set { _attributionAreaId = value; }
        }

        private int _city;
        public int City
        {
            get { return _city; }
            set { _city = value; }
        }

        private string _cityName;
        public string CityName
        {
            get { return _cityName; }
            set { _cityName = value; }
        }

        private string _StaffName;
        public string StaffName
        {
            get { return _StaffName; }
            set { _StaffName = value; }
        }

        private string _LinkmanName;
        public string LinkmanName
        {
            get { return _LinkmanName; }
            set { _LinkmanName = value; }
        }

        private string _CompanyPhone;
        public string CompanyPhone
        {
            get { return _CompanyPhone; }
            set { _CompanyPhone = value; }
        }
        private string _LinkmanPhone;
        public string LinkmanPhone
        {
            get { return _LinkmanPhone; }
            set { _LinkmanPhone = value; }
        }

        /// <summary>
        /// The setter stores full precision. The getter rounds to 2 places on each read, for
        /// example 10.005 gives 10.00 because decimal.Round uses banker's rounding.
        /// </summary>
        private decimal _totalRefund;
        /// <summary>
        /// 閫?劍閲戦
        /// </summary>
        public decimal TotalRefund
        {
            // Reading rounds to 2 places, but the stored value stays exact. Setting 3.14159
            // therefore reads back as 3.14, and writing that read value back stores 3.14, which
            // loses the extra digits.
            get
            {
                return decimal.Round(_totalRefund, 2);
            }
            set { _totalRefund = value; }
        }

        private decimal _TotalQty;
        /// <summary>
        /// 瀹為檯浜ゆ槗鏁伴噺
        /// </summary>
        public decimal TotalQty
        {
            get { return _TotalQty; }
            set { _TotalQty = value; }
        }

        /// <summary>
        /// The getter ignores the backing field. It returns ApprovedPriceTotal when that is
        /// positive, otherwise the rounded TotalRefund. So an approved total of 0 or less falls
        /// back, and values set through the setter are never returned.
        /// </summary>
        private decimal _ExcelShowRefundAmount;
        public decimal ExcelShowRefundAmount
        {
            get
            {
                // Only a strictly positive approved total wins, so 50 returns 50. A total of 0 or
                // -5 falls through to TotalRefund instead.
                if (ApprovedPriceTotal > 0)
                {
                    return ApprovedPriceTotal;
                }
                // Goes through the TotalRefund property, not its field, so the result is already
                // rounded. With no approved total and 12.345 stored, the result is 12.34, because
                // 4 is even under the default midpoint rule.
                return TotalRefund;
            }
            set { _ExcelShowRefundAmount = value; }
        }

        private ReturnBillOperateLog _ReturnBillOperateLog;
        /// <summary>
        /// ReturnBillOperateLog
        /// </summary>
        public ReturnBillOperateLog ReturnBillOperateLog
        {
            // A reference that starts null. When set, binary serialization of the bill also walks
            // into this object.
            get { return _ReturnBillOperateLog; }
            set { _ReturnBillOperateLog = value; }
        }

        /// <summary>
        /// A plain flag with no link to any other field in the shown code.
        /// </summary>
        private bool _IsAgency;
        public bool IsAgency
        {
            get { return _IsAgency; }
            set { _IsAgency = value; }
        }


        /// <summary>
        /// Untyped list that starts null. Binary serialization fails at runtime if it holds
        /// non-serializable objects.
        /// </summary>
        private List<object> _ListStockOutObj;
        public List<object> ListStockOutObj
        {
            get { return _ListStockOutObj; }
            set { _ListStockOutObj = value; }
        }

        /// <summary>
        /// These text forms are stored as given. They are not recomputed when the amounts change.
        /// </summary>
        private string _ApprovedPriceTotalToChinese;
        /// <summary>
        /// 淇濆瓨澶у啓閲戦
        /// </summary>
        public string ApprovedPriceTotalToChinese
        {
            // Text that may not match ApprovedPriceTotal if the amount is changed after the text
            // was set.
            get { return _ApprovedPriceTotalToChinese; }
            set { _ApprovedPriceTotalToChinese = value; }
        }
        private string _TotalRefundToChinese;
        /// <summary>
        /// 淇濆瓨澶у啓閲戦
        /// </summary>
        public string TotalRefundToChinese
        {
            // Also set separately from the amount. Note that TotalRefund rounds on read, so any
            // conversion should start from the rounded value to stay in step with what is
            // displayed.
            get { return _TotalRefundToChinese; }
            set { _TotalRefundToChinese = value; }
        }

        /// <summary>
        /// Plain text stored as given. Nothing in the class ties it to IsRelevanceOrder.
        /// </summary>
        public string RelevanceOrderReceiveAddress { get; set; }
        #endregion

	    // Named by DAL ReturnBillDal as Model.ReturnBill.X
	    /// <summary>
	    /// 退货单流程状态（FlowState；值同 EnumReturnBillFlowState）
	    /// </summary>
	    public enum BillFlowState
	    {
	        /// <summary>
	        /// The codes are spaced out (0, 10, 25, 30, 40, 100), so casting an int such as 20
	        /// yields an unnamed value with no error. Numeric comparisons such as FlowState &gt;=
	        /// 30 still follow this order, and Done at 100 is the highest.
	        /// </summary>
	        Invalid = 0,
	        Backed = 10,
	        Return = 25,
	        SendCargo = 30,
	        ConfirmCargo = 40,
	        Done = 100
	    }
	    /// <summary>
	    /// 退款状态（RefundState；值同 EnumReturnBillRefundState）
	    /// </summary>
	    public enum RefundFlowState
	    {
	        /// <summary>
	        /// These codes are consecutive from 0 to 2. NotTo shares 0 with int's default, so a
	        /// bill whose RefundState was never set reads as NotTo.
	        /// </summary>
	        NotTo = 0,
	        PartialTo = 1,
	        AllTo = 2
	    }
	    /// <summary>
	    /// 数据状态（DataState；值同 EnumReturnBillDataState）
	    /// </summary>
	    public enum BillDataState
	    {
	        /// <summary>
	        /// Delete takes the zero value, so any bill built without setting DataState counts as
	        /// deleted when the code is cast to this enum.
	        /// </summary>
	        Delete = 0,
	        Exist = 1
	    }
	}
}
