/*
 * Stores one attribute value of a product: the product and attribute it belongs to by long id, the
 * attribute's name and value as text, a validity flag and a sort position. The ...Str members give
 * the ids as decimal text and cannot be set.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace BraveRel.Model
{
    /// <summary>
    /// 供应商商品属性表
    /// </summary>
    [Serializable]
    public class SupplierProductCustomItemData
    {
        private long _id;
        private long _productid;
        private long _attributeid;
        /// <summary>
        /// Name and Value start as null. Name is stored alongside AttributeId, so changing one does
        /// not update the other.
        /// </summary>
        private string _name;
        private string _value;
        private bool _release;
        /// <summary>
        /// OrderIndex has no range or uniqueness rule here, so two attributes may share a position.
        /// </summary>
        private int _orderindex;
        
		
		/// <summary>
		/// 主键
		/// </summary>
        public long Id
        {
            get {return _id;}
            set {_id = value;}
        }
		/// <summary>
		/// 主键字符串
		/// </summary>
		public string IdStr
		{
		    get{ return this.Id.ToString(); }
		}
		/// <summary>
		/// 商品Id
		/// </summary>
        public long ProductId
        {
            get {return _productid;}
            set {_productid = value;}
        }
		/// <summary>
		/// 商品Id字符串
		/// </summary>
		public string ProductIdStr
		{
		    // Read fresh from ProductId each time; for example, ProductId 0 gives "0" for an item
		    // not yet attached to a product.
		    get{ return this.ProductId.ToString(); }
		}
		/// <summary>
		/// 属性Id
		/// </summary>
        public long AttributeId
        {
            get {return _attributeid;}
            set {_attributeid = value;}
        }
		/// <summary>
		/// 属性Id字符串
		/// </summary>
		public string AttributeIdStr
		{
		    get{ return this.AttributeId.ToString(); }
		}
		/// <summary>
		/// 属性名
		/// </summary>
        public string Name
        {
            get {return _name;}
            set {_name = value;}
        }
		/// <summary>
		/// 属性值
		/// </summary>
        public string Value
        {
            get {return _value;}
            set {_value = value;}
        }
		/// <summary>
		/// 是否有效
		/// </summary>
        public bool Release
        {
            get {return _release;}
            set {_release = value;}
        }
		/// <summary>
		/// 属性排序
		/// </summary>
        public int OrderIndex
        {
            get {return _orderindex;}
            set {_orderindex = value;}
        }
        
    }
}
