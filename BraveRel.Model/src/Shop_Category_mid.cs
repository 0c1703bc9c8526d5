/*
 * Serializable link row pairing one shop with one category, so a shop with three categories needs
 * three rows. Nothing here prevents duplicate pairs, and IdStr, ShopIdStr and CategoryIdStr are
 * read-only text copies of the long keys.
 */
using System;

namespace BraveRel.Model
{
	/// <summary>
	/// 门店与主营产品二级分类中间表
	/// </summary>
    [Serializable]
	public class Shop_Category_mid
	{
        #region Model
		private long _id;
		private long _shopid;
		private long _categoryid;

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
		/// 店铺ID
		/// </summary>
		public long ShopId
		{
			set{ _shopid=value;}
			get{return _shopid;}
		}

		/// <summary>
		/// 店铺ID
		/// </summary>
		public string ShopIdStr
		{
			get { return ShopId.ToString(); }
		}

		/// <summary>
		/// 分类ID
		/// </summary>
		public long CategoryId
		{
			set{ _categoryid=value;}
			get{return _categoryid;}
		}

		public string CategoryIdStr
		{
			get { return CategoryId.ToString(); }
		}
        #endregion Model
    }
}
