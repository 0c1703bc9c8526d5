/*
 * Serializable row placing one product on one shop's featured list, with ManufacturersId, an
 * OrderIndex for position, a creation time and Release as an enabled flag. Properties pass values
 * straight through, and IdStr, ShopIdStr and ProductIdStr are read-only text forms of the long
 * keys, recomputed on each read.
 */
using System;

namespace BraveRel.Model
{
	/// <summary>
	/// 门店种草产品表
	/// </summary>
    [Serializable]
	public class ShopProduct
	{
        #region Model
		private long _id;
		private long _shopid;
		private Guid _manufacturersid;
		private long _productid;
		private int _orderindex;
		private DateTime _createtime;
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

		/// <summary>
		/// 门店ID
		/// </summary>
		public long ShopId
		{
			set{ _shopid=value;}
			get{return _shopid;}
		}

		/// <summary>
		/// 门店ID
		/// </summary>
		public string ShopIdStr
		{
			get { return ShopId.ToString(); }
		}

		/// <summary>
		/// 生产商：ManuID
		/// </summary>
		public Guid ManufacturersId
		{
			set{ _manufacturersid=value;}
			get{return _manufacturersid;}
		}
		/// <summary>
		/// 产品ID
		/// </summary>
		public long ProductId
		{
			set{ _productid=value;}
			get{return _productid;}
		}

		/// <summary>
		/// 产品ID
		/// </summary>
		public string ProductIdStr
		{
			get { return ProductId.ToString(); }
		}

		/// <summary>
		/// 排序
		/// </summary>
		public int OrderIndex
		{
			// Ordering position only; nothing here keeps values unique within a shop, so ties are
			// left to whatever sorts these rows.
			set{ _orderindex=value;}
			get{return _orderindex;}
		}
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime CreateTime
		{
			set{ _createtime=value;}
			get{return _createtime;}
		}
		/// <summary>
		/// 是否启用
		/// </summary>
		public bool Release
		{
			set{ _release=value;}
			get{return _release;}
		}
		#endregion Model

	}
}
