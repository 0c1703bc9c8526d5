/*
 * Serializable row linking a product (ProductId) to a manufacturer and to the customer identified
 * by CustomerId, with Release as its flag; each property just stores and returns its field. IdStr
 * and ProductIdStr are read-only decimal-text copies of the two long keys, e.g. ProductId 77 reads
 * as "77".
 */
using System;

namespace BraveRel.Model
{
	/// <summary>
	/// 代发货供应商关联商品表
	/// </summary>
    [Serializable]
	public class ProductDistribution
	{
        #region Model
		private long _id;
		private Guid _manufacturersid;
		private long _productid;
		private Guid _customerid;
		private bool _release;
		public long Id
		{
			set{ _id=value;}
			get{return _id;}
		}

		public string IdStr
		{
			get { return Id.ToString(); }
		}

		public Guid ManufacturersId
		{
			set{ _manufacturersid=value;}
			get{return _manufacturersid;}
		}
		public long ProductId
		{
			set{ _productid=value;}
			get{return _productid;}
		}

		public string ProductIdStr
		{
			get { return ProductId.ToString(); }
		}

		/// <summary>
		/// 供应商ID
		/// </summary>
		public Guid CustomerId
		{
			set{ _customerid=value;}
			get{return _customerid;}
		}
		public bool Release
		{
			set{ _release=value;}
			get{return _release;}
		}
		#endregion Model

	}
}
