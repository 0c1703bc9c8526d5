/*
 * Defines a purchasable image search package: a name, content text, a price in Money, the quantity
 * granted in Qty and a SortNumber, scoped by manufacturer and customer, with audit fields. It
 * follows EDPackage, with Money and Qty in place of EDMoney and EDQty, and its properties are
 * plain field accessors.
 */
using System;

namespace BraveRel.Model
{		
	[Serializable]
	public class ImageSearchPackage
	{
		private System.Guid _id;
		private System.Guid _manufacturersid;
		private System.Guid _customerid;
		private string _packagename;
		private string _packagecontent;
		/// <summary>
		/// Money and Qty are not related here. For example, with Money 30.00 and Qty 300, any
		/// per-search price of 0.10 has to be worked out by callers.
		/// </summary>
		private decimal _money;
		private int _qty;
		/// <summary>
		/// Plain int; this class applies no ordering.
		/// </summary>
		private int _sortnumber;
		private string _creater;
		private System.DateTime _createddate;
		private string _modifier;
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
		public string PackageName {
			get { return _packagename; }
			set { _packagename = value;}
		}
		public string PackageContent {
			get { return _packagecontent; }
			set { _packagecontent = value;}
		}
		public decimal Money {
			get { return _money; }
			set { _money = value;}
		}
		public int Qty {
			get { return _qty; }
			set { _qty = value;}
		}
		public int SortNumber {
			get { return _sortnumber; }
			set { _sortnumber = value;}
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
