/*
 * Tracks a customer's image search quota under a manufacturer as total and remaining (surplus)
 * quantities, tied to an invoice record, with creation and modification audit fields. Every
 * property is a direct field accessor, and the fields match EDBalance one for one.
 */
using System;

namespace BraveRel.Model
{		
	[Serializable]
	public class ImageSearchBalance
	{
		private System.Guid _id;
		private System.Guid _manufacturersid;
		private System.Guid _customerid;
		private System.Guid _invoicerecordid;
		/// <summary>
		/// TotalQty and SurplusQty are not kept consistent here. Nothing stops SurplusQty from
		/// going negative or above TotalQty.
		/// </summary>
		private int _totalqty;
		private int _surplusqty;
		private string _creater;
		private System.DateTime _createddate;
		private string _modifier;
		/// <summary>
		/// Not updated when Modifier changes; both stay as last set.
		/// </summary>
		private System.DateTime _modifierdate;
		/// <summary>
		/// Release is false for a new instance.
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
