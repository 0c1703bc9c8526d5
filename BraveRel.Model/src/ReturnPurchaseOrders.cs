/*
 * Holds the header of a purchase return order as a serializable data object. It carries its long
 * id, the manufacturer, customer and supplier it concerns, the return date and number, the agent,
 * the approved total, state values, and creator and modifier data. Each setter stores its value
 * unchanged, with no checks. IdStr formats Id as text on every read, and the supplier name and
 * three sf_ flags sit beside the stored columns. Detail lines in ReturnPurchaseOrdersDetail carry
 * a long ReturnId, but nothing in either class ties it to Id.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
	/// <summary>
	/// ReturnPurchaseOrders:退貨單實體類(屬性說明自動提取數據庫字段的描述信息)
	/// </summary>
	public class ReturnPurchaseOrders
	{
		public ReturnPurchaseOrders(){}
		#region Model
		/// <summary>
		/// The long id defaults to 0 on a new object; nothing here assigns it.
		/// </summary>
		private long _id;
		private Guid _manufacturersid;
        private Guid _customerid;
		private Guid _supplierid;
		private DateTime _returndate;
		private string _returnno;
		private string _agent;
		private bool _isrelevanceorder;
		/// <summary>
		/// A stored total only; it is not summed from any detail lines here, so it changes only
		/// when assigned.
		/// </summary>
		private decimal _approvedpricetotal;
		/// <summary>
		/// OrderState is a raw int and Release a separate bool; neither is derived from the other.
		/// </summary>
		private int _orderstate;
		private bool _release;
		private string _remark;
		private string _creater;
        private Guid _createrid;
		/// <summary>
		/// The DateTime fields read DateTime.MinValue until assigned.
		/// </summary>
		private DateTime _createtime;
		private string _modifier;
		private DateTime _modifierdate;
        //新增字段新增字段(非數據庫字段)
        private string _supplierName;
        /// <summary>
        /// The three sf_ flags are plain bools that default to false and are set independently;
        /// none is computed from OrderState or Release.
        /// </summary>
        private bool _sf_OtherOrder;
        private bool _sf_CheckWaitOrder;
        private bool _sf_CheckAudiOrder;

		/// <summary>
		/// ID
		/// </summary>		
		public long Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// ID
		/// </summary>
		public string IdStr
		{
			// Rebuilt from Id on every read; an unset id gives "0".
			get{ return this.Id.ToString();}
		}
		/// <summary>
		/// 厂商ID
		/// </summary>		
		public Guid ManufacturersId
		{
			set{ _manufacturersid=value;}
			get{return _manufacturersid;}
		}
        /// <summary>
        /// 客戶ID
        /// </summary>
        public Guid CustomerId
        {
            set { _customerid = value; }
            get { return _customerid; }
        }
		/// <summary>
		/// 供应商ID
		/// </summary>		
		public Guid SupplierId
		{
			set{ _supplierid=value;}
			get{return _supplierid;}
		}
		/// <summary>
		/// 退货日期
		/// </summary>		
		public DateTime ReturnDate
		{
			set{ _returndate=value;}
			get{return _returndate;}
		}
		/// <summary>
		/// 退货单号
		/// </summary>		
		public string ReturnNo
		{
			set{ _returnno=value;}
			get{return _returnno;}
		}
		/// <summary>
		/// 采购经办人
		/// </summary>		
		public string Agent
		{
			set{ _agent=value;}
			get{return _agent;}
		}
		/// <summary>
		/// 是否与退货订单关联
		/// </summary>		
		public bool IsRelevanceOrder
		{
			set{ _isrelevanceorder=value;}
			get{return _isrelevanceorder;}
		}
		/// <summary>
		/// 核准金额
		/// </summary>		
		public decimal ApprovedPriceTotal
		{
			set{ _approvedpricetotal=value;}
			get{return _approvedpricetotal;}
		}
		/// <summary>
		/// 订单状态
		/// </summary>		
		public int OrderState
		{
			set{ _orderstate=value;}
			get{return _orderstate;}
		}
		/// <summary>
		/// 是否核实
		/// </summary>		
		public bool Release
		{
			set{ _release=value;}
			get{return _release;}
		}
		/// <summary>
		/// 备注
		/// </summary>		
		public string Remark
		{
			set{ _remark=value;}
			get{return _remark;}
		}
		/// <summary>
		/// 建立人名
		/// </summary>		
		public string Creater
		{
			set{ _creater=value;}
			get{return _creater;}
		}
        /// <summary>
        /// 建立人ID
        /// </summary>		
        public Guid CreaterId
        {
            set { _createrid = value; }
            get { return _createrid; }
        }
		/// <summary>
		/// 建立日期
		/// </summary>		
		public DateTime CreateTime
		{
			set{ _createtime=value;}
			get{return _createtime;}
		}
		/// <summary>
		/// 修改人
		/// </summary>		
		public string Modifier
		{
			set{ _modifier=value;}
			get{return _modifier;}
		}
		/// <summary>
		/// 修改日期
		/// </summary>		
		public DateTime ModifierDate
		{
			set{ _modifierdate=value;}
			get{return _modifierdate;}
		}

        /// <summary>
        /// 采購单位
        /// </summary>
        public string SupplierName
        {
            // Display text kept apart from SupplierId; changing one leaves the other as it was.
            set { _supplierName = value; }
            get { return _supplierName; }
        }

        /// <summary>
        /// 非其它訂單
        /// </summary>
        public bool sf_OtherOrder
        {
            set { _sf_OtherOrder = value; }
            get { return _sf_OtherOrder; }
        }

        /// <summary>
        /// 已核實，待審核
        /// </summary>
        public bool sf_CheckWaitOrder
        {
            set { _sf_CheckWaitOrder = value; }
            get { return _sf_CheckWaitOrder; }
        }

        /// <summary>
        /// 已審核
        /// </summary>
        public bool sf_CheckAudiOrder
        {
            // Like the other two flags, it returns only what was last assigned.
            set { _sf_CheckAudiOrder = value; }
            get { return _sf_CheckAudiOrder; }
        }
		#endregion Model
	}
}
