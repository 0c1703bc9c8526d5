/*
 * Logs one product-selection action by a supplier against a brand company: who acted, which item,
 * what kind of item, which operation, when, and a remark. All members are plain get/set pairs over
 * private fields with no defaults beyond each type's own: Guid.Empty, 0, null and
 * DateTime.MinValue.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace BraveRel.Model
{
    /// <summary>
    /// 供应商选品记录
    /// </summary>
    [Serializable]
    public class SupplierProductRecord
    {
        private Guid _id;
        private Guid _manufacturersid;
        private Guid _supplierid;
        /// <summary>
        /// ItemId is text rather than a long or Guid, so it is held and compared as a string;
        /// Category says which kind of product it identifies.
        /// </summary>
        private string _itemid;
        private int _category;
        /// <summary>
        /// OperationType is an int whose codes are not listed in this class.
        /// </summary>
        private int _operationtype;
        private DateTime _createtime;
        private string _remark;
        
		
        public Guid Id
        {
            get {return _id;}
            set {_id = value;}
        }
		/// <summary>
		/// 品牌商公司Id
		/// </summary>
        public Guid ManufacturersId
        {
            get {return _manufacturersid;}
            set {_manufacturersid = value;}
        }
		/// <summary>
		/// 供应商公司Id
		/// </summary>
        public Guid SupplierId
        {
            get {return _supplierid;}
            set {_supplierid = value;}
        }
		/// <summary>
		/// 操作的Id
		/// </summary>
        public string ItemId
        {
            get {return _itemid;}
            set {_itemid = value;}
        }
		/// <summary>
		/// 类别：1品牌商商品，2供应商商品
		/// </summary>
        public int Category
        {
            get {return _category;}
            set {_category = value;}
        }
		/// <summary>
		/// 操作类型
		/// </summary>
        public int OperationType
        {
            get {return _operationtype;}
            set {_operationtype = value;}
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

         
    }
}
