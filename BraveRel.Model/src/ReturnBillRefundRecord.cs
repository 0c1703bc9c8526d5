using System;
namespace BraveRel.Model
{
    [Serializable]
	/// <summary>
	/// ReturnBillRefundRecord:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class ReturnBillRefundRecord
	{
		/// <summary>
		/// One refund payment made against a return, with the payee's bank and contact details.
		/// </summary>
		public ReturnBillRefundRecord(){}
		#region Model
		private Guid _id;
		private long _returnbillid;
		private long _proceedsid;
		private string _paymentno;
		private int _refundtype;
		private string _bankname;
		private string _bankaccountname;
		private string _bankaccount;
		private string _linkmanname;
		private string _linkmanphone;
		private decimal _refundprice;
		private DateTime _refunddate;
		private string _remark;
		private int _paymentstate;
		private Guid _createid;
		private string _createname;
		private DateTime _createdate;
		private Guid _invalidid;
		private string _invalidname;
		private DateTime _invaliddate;

        /// <summary>
        /// Holds an attached log entry object; it is not created automatically and stays null until
        /// it is assigned.
        /// </summary>
        ReturnBillOperateLog _ReturnBillOperateLog;
        /// <summary>
        /// This field is never used: ReturnNo is an auto-property with its own storage.
        /// </summary>
        private string _returnno;
		/// <summary>
		/// 流水號
		/// </summary>		
		public Guid Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 退货单流水号
		/// </summary>		
		public long ReturnBillId
		{
			set{ _returnbillid=value;}
			get{return _returnbillid;}
		}
		/// <summary>
		/// 退货单流水号
		/// </summary>
		public string ReturnBillIdStr
		{
			get{ return this.ReturnBillId.ToString();}
		}
		/// <summary>
		/// 收款流水號
		/// </summary>		
		public long ProceedsId
		{
			set{ _proceedsid=value;}
			get{return _proceedsid;}
		}
		/// <summary>
		/// 收款流水號
		/// </summary>
		public string ProceedsIdStr
		{
			get{ return this.ProceedsId.ToString();}
		}
		/// <summary>
		/// 收款编号
		/// </summary>		
		public string PaymentNo
		{
			set{ _paymentno=value;}
			get{return _paymentno;}
		}

        /// <summary>
        /// 退單編號
        /// </summary>
        public string ReturnNo
        {
            // Auto-property; it does not read or write the _returnno field declared above.
            set;
            get;
        }

		/// <summary>
		/// 退款方式(銀行卡-1/銀行匯款-2/現金-3)
		/// </summary>		
		public int RefundType
		{
			// Codes 1 to 3 follow the summary above; values outside that range are not rejected
			// here.
			set{ _refundtype=value;}
			get{return _refundtype;}
		}
		/// <summary>
		/// 退款銀行
		/// </summary>		
		public string BankName
		{
			set{ _bankname=value;}
			get{return _bankname;}
		}
		/// <summary>
		/// 銀行戶名
		/// </summary>		
		public string BankAccountName
		{
			set{ _bankaccountname=value;}
			get{return _bankaccountname;}
		}
		/// <summary>
		/// 銀行账号
		/// </summary>		
		public string BankAccount
		{
			set{ _bankaccount=value;}
			get{return _bankaccount;}
		}
		/// <summary>
		/// 聯系人姓名
		/// </summary>		
		public string LinkmanName
		{
			set{ _linkmanname=value;}
			get{return _linkmanname;}
		}
		/// <summary>
		/// 聯系人電話
		/// </summary>		
		public string LinkmanPhone
		{
			set{ _linkmanphone=value;}
			get{return _linkmanphone;}
		}
		/// <summary>
		/// 付款金額
		/// </summary>		
		public decimal RefundPrice
		{
			set{ _refundprice=value;}
			get{return _refundprice;}
		}
		/// <summary>
		/// 退款日期
		/// </summary>		
		public DateTime RefundDate
		{
			set{ _refunddate=value;}
			get{return _refunddate;}
		}
		/// <summary>
		/// 備註
		/// </summary>		
		public string Remark
		{
			set{ _remark=value;}
			get{return _remark;}
		}
		/// <summary>
		/// 付款狀態(未生效-0/已生效-1/作废-2)
		/// </summary>		
		public int PaymentState
		{
			// Codes 0 to 2 follow the summary above; nothing stops other values being stored.
			set{ _paymentstate=value;}
			get{return _paymentstate;}
		}
		/// <summary>
		/// 创建人ID
		/// </summary>		
		public Guid CreateId
		{
			set{ _createid=value;}
			get{return _createid;}
		}
		/// <summary>
		/// 创建人姓名
		/// </summary>		
		public string CreateName
		{
			set{ _createname=value;}
			get{return _createname;}
		}
		/// <summary>
		/// 创建日期
		/// </summary>		
		public DateTime CreateDate
		{
			set{ _createdate=value;}
			get{return _createdate;}
		}
		/// <summary>
		/// 设为无效人ID
		/// </summary>		
		public Guid InvalidId
		{
			set{ _invalidid=value;}
			get{return _invalidid;}
		}
		/// <summary>
		/// 设为无效人姓名
		/// </summary>		
		public string InvalidName
		{
			set{ _invalidname=value;}
			get{return _invalidname;}
		}
		/// <summary>
		/// 设为无效日期
		/// </summary>		
		public DateTime InvalidDate
		{
			// DateTime defaults to DateTime.MinValue, so a record that has never been voided reads
			// as that value rather than as null.
			set{ _invaliddate=value;}
			get{return _invaliddate;}
		}


        /// <summary>
        /// 操作日志表
        /// </summary>
        public ReturnBillOperateLog ReturnBillOperateLog
        {
            get { return _ReturnBillOperateLog; }
            set { _ReturnBillOperateLog = value; }
        }
		#endregion Model


	    // Named by DAL ReturnBillDal as ReturnBillRefundRecord.FlowState
	    /// <summary>
	    /// 退款记录审核状态
	    /// </summary>
	    public enum FlowState
	    {
	        NotPass = 3
	    }
	}
}
