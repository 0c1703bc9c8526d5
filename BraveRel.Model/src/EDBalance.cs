/*
 * Tracks one customer's electronic waybill count under a manufacturer as a total and a remaining
 * (surplus) quantity, linked to an invoice record, with creation and modification audit fields.
 * Every property is a direct field accessor with no logic.
 */
using System;

namespace BraveRel.Model
{		
	/// <summary>
    /// 电子面单余额
	/// </summary>
	[Serializable]
	public class EDBalance
	{
		private System.Guid _id;
		private System.Guid _manufacturersid;
		private System.Guid _customerid;
		private System.Guid _invoicerecordid;
		/// <summary>
		/// TotalQty and SurplusQty are independent ints. Nothing here keeps SurplusQty within
		/// 0..TotalQty or decrements it, so callers must update both.
		/// </summary>
		private int _totalqty;
		private int _surplusqty;
		private string _creater;
		/// <summary>
		/// Both dates are DateTime.MinValue until set, and setting Modifier does not touch
		/// ModifierDate.
		/// </summary>
		private System.DateTime _createddate;
		private string _modifier;
		private System.DateTime _modifierdate;
		/// <summary>
		/// Release defaults to false for a new instance.
		/// </summary>
		private bool _release;

		public System.Guid Id {
			get { return _id; }
			set { _id = value;}
		}
		public System.Guid ManufacturersId {
			get { return _manufacturersid; }
			set { _manufacturersid = value;}
		}		
		public System.Guid CustomerId {
			get { return _customerid; }
			set { _customerid = value;}
		}		
		public System.Guid InvoiceRecordId {
			get { return _invoicerecordid; }
			set { _invoicerecordid = value;}
		}		
		public int TotalQty {
			get { return _totalqty; }
			set { _totalqty = value;}
		}		
		public int SurplusQty {
			get { return _surplusqty; }
			set { _surplusqty = value;}
		}		
		public string Creater {
			get { return _creater; }
			set { _creater = value;}
		}		
		public System.DateTime CreatedDate {
			get { return _createddate; }
			set { _createddate = value;}
		}		
		public string Modifier {
			get { return _modifier; }
			set { _modifier = value;}
		}		
		public System.DateTime ModifierDate {
			get { return _modifierdate; }
			set { _modifierdate = value;}
		}		
		public bool Release {
			get { return _release; }
			set { _release = value;}
		}		
    }
}
