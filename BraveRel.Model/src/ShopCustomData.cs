/*
 * Serializable name/value pair belonging to one shop, with OrderIndex for ordering and Release as
 * an enabled flag; ShopInfo holds a list of these. Properties store values unchanged, and IdStr
 * and ShopIdStr are derived text forms of the long keys.
 */
using System;

namespace BraveRel.Model
{
	/// <summary>
	/// 门店自定义数据表
	/// </summary>
    [Serializable]
	public class ShopCustomData
	{
        #region Model
		private long _id;
		private long _shopid;
		private string _name;
		private string _value;
		private int _orderindex;
		private bool _release;
		public long Id
		{
			set{ _id=value;}
			get{return _id;}
		}

		/// <summary>
		/// Computed from Id on each read and has no setter, so assigning Id is the only way to
		/// change it.
		/// </summary>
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
		/// Name
		/// </summary>
		public string Name
		{
			set{ _name=value;}
			get{return _name;}
		}
		/// <summary>
		/// 数据信息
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
