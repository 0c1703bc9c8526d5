/*
 * Marks one supplier product as a promotion item under a brand company, with a remark, a timestamp
 * and a validity flag. The product link is a long ProductId with a read-only text twin,
 * ProductIdStr. Both Id and ProductId start at 0 until assigned.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace BraveRel.Model
{
    /// <summary>
    /// 超越促销商品
    /// </summary>
    [Serializable]
    public class SurpassSaleProduct
    {
        private long _id;
        private Guid _manufacturersid;
        /// <summary>
        /// Here AffiliationId is the supplier as a Guid, whereas SupplierProduct uses the same name
        /// for a string brand-product id. The two cannot be assigned to each other directly.
        /// </summary>
        private Guid _affiliationid;
        private long _productid;
        private DateTime _createtime;
        private string _remark;
        private bool _release;
        
		
        public long Id
        {
            get {return _id;}
            set {_id = value;}
        }
		public string IdStr
		{
		    // Computed from Id on every read, so Id 0 yields "0"; there is no setter.
		    get{ return this.Id.ToString(); }
		}
		/// <summary>
		/// 品牌商Id
		/// </summary>
        public Guid ManufacturersId
        {
            get {return _manufacturersid;}
            set {_manufacturersid = value;}
        }
		/// <summary>
		/// 供应商Id
		/// </summary>
        public Guid AffiliationId
        {
            get {return _affiliationid;}
            set {_affiliationid = value;}
        }
		/// <summary>
		/// 供应商商品Id
		/// </summary>
        public long ProductId
        {
            get {return _productid;}
            set {_productid = value;}
        }
		/// <summary>
		/// 供应商商品Id字符串
		/// </summary>
		public string ProductIdStr
		{
		    get{ return this.ProductId.ToString(); }
		}
		/// <summary>
		/// 创建时间
		/// </summary>
        public DateTime CreateTime
        {
            get {return _createtime;}
            set {_createtime = value;}
        }
		/// <summary>
		/// 备注
		/// </summary>
        public string Remark
        {
            get {return _remark;}
            set {_remark = value;}
        }
		/// <summary>
		/// 是否有效
		/// </summary>
        public bool Release
        {
            get {return _release;}
            set {_release = value;}
        }
        
    }
}
