/*
 * Serializable record of third-party order data tied to one order through SupplierOrderId: the
 * manufacturer order number, customer name and receiver contact details. Each property stores its
 * value unchanged, and IdStr and SupplierOrderIdStr are read-only text forms of the long keys,
 * rebuilt on each read.
 */
using System;

namespace BraveRel.Model
{
	/// <summary>
	/// 经销商订单对接第三方信息
	/// </summary>
    [Serializable]
	public class SupplierOrderConnectInfo
	{
        #region Model
		private long _id;
		private long _supplierorderid;
		private string _manuorderno;
		private string _customername;
		private string _receiveconsignee;
		/// <summary>
		/// Receiver name, address and both phone numbers are free text with no format checks;
		/// ReceivePhone and ReceiveTelephone are separate fields, so either can be set alone.
		/// </summary>
		private string _receiveaddress;
		private string _receivephone;
		private string _receivetelephone;
		private bool _release;
		/// <summary>
		/// Id
		/// </summary>
		public long Id
		{
			set{ _id=value;}
			get{return _id;}
		}

		public string IdStr
		{
			get { return Id.ToString(); }
		}

		/// <summary>
		/// 经销商订单ID
		/// </summary>
		public long SupplierOrderId
		{
			set{ _supplierorderid=value;}
			get{return _supplierorderid;}
		}

		/// <summary>
		/// 商户订单ID
		/// </summary>
		public string SupplierOrderIdStr
		{
			// Decimal text of SupplierOrderId, e.g. 880012 gives "880012"; it has no setter.
			get { return SupplierOrderId.ToString(); }
		}

		/// <summary>
		/// 生产商订单号
		/// </summary>
		public string ManuOrderNo
		{
			set{ _manuorderno=value;}
			get{return _manuorderno;}
		}
		/// <summary>
		/// 客户名称
		/// </summary>
		public string CustomerName
		{
			set{ _customername=value;}
			get{return _customername;}
		}
		/// <summary>
		/// 收货人
		/// </summary>
		public string ReceiveConsignee
		{
			set{ _receiveconsignee=value;}
			get{return _receiveconsignee;}
		}
		/// <summary>
		/// 收货地址
		/// </summary>
		public string ReceiveAddress
		{
			set{ _receiveaddress=value;}
			get{return _receiveaddress;}
		}
		/// <summary>
		/// 收货人手机号
		/// </summary>
		public string ReceivePhone
		{
			set{ _receivephone=value;}
			get{return _receivephone;}
		}
		/// <summary>
		/// 收货人座机电话
		/// </summary>
		public string ReceiveTelephone
		{
			set{ _receivetelephone=value;}
			get{return _receivetelephone;}
		}
		/// <summary>
		/// 是否有效
		/// </summary>
		public bool Release
		{
			set{ _release=value;}
			get{return _release;}
		}
		#endregion Model

	}
}
