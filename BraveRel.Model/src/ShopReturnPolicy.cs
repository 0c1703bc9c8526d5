/*
 * Serializable row holding one return-policy text (Value) for a shop, with OrderIndex and a
 * Release flag; ShopInfo keeps a list of these. Properties store values unchanged, and IdStr and
 * ShopIdStr are text forms of Id and ShopId computed on every read.
 */
using System;

namespace BraveRel.Model
{
	/// <summary>
	/// 门店退货政策表
	/// </summary>
    [Serializable]
	public class ShopReturnPolicy
	{
        #region Model
		private long _id;
		private long _shopid;
		private string _value;
		private int _orderindex;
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
		/// 退货政策的值
		/// </summary>
		public string Value
		{
			set{ _value=value;}
			get{return _value;}
		}
		/// <summary>
		/// 排序
		/// </summary>
		public int OrderIndex
		{
			set{ _orderindex=value;}
			get{return _orderindex;}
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
