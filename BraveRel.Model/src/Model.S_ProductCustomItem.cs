/*
 * Holds one named extended attribute of a product as a serializable name/value pair, linked to its
 * product through ProductId. Its sort position and release flag travel with the pair.
 */
namespace BraveRel.Model
{
	using System;
	/// <summary>
	/// 产品扩展属性
	/// </summary>
	[Serializable]
	public class ProductCustomItemData
	{
		/// <summary>
		/// 编号
		/// </summary>
		private long _id=0;
		public long Id
		{
			get{return _id;}
			set{_id=value;}
		}
		public string IdStr
		{
			get{ return Id.ToString();}
		}
		/// <summary>
		/// 产品编号
		/// </summary>
		private long _productid=0;
		public long ProductId
		{
			get{return _productid;}
			set{_productid=value;}
		}
		/// <summary>
		/// Formatted from ProductId on each read with no setter, so 0 gives "0" for an unlinked
		/// item.
		/// </summary>
		public string ProductIdStr
		{
			get{ return ProductId.ToString();}
		}
		/// <summary>
		/// 属性名
		/// </summary>
		private string _name=String.Empty;
		public string Name
		{
			get{return _name;}
			set{_name=value;}
		}
		/// <summary>
		/// 属性值
		/// </summary>
		private string _value=String.Empty;
		public string Value
		{
			get{return _value;}
			set{_value=value;}
		}
		/// <summary>
		/// 排序
		/// </summary>
		private int _orderindex=0;
		/// <summary>
		/// OrderIndex defaults to 0, so new items share that position until it is set.
		/// </summary>
		public int OrderIndex
		{
			get{return _orderindex;}
			set{_orderindex=value;}
		}
		/// <summary>
		/// 是否发布提交
		/// </summary>
		private bool _release=false;
		public bool Release
		{
			get{return _release;}
			set{_release=value;}
		}

	}
}
