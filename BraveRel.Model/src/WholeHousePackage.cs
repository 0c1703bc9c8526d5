using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// 整铺方案空间套餐
    /// </summary>
    [Serializable]
    public class WholeHousePackage
    {
        #region 实体属性
        /// <summary>
        /// 编号
        /// </summary>
        private long _id;
        /// <summary>
        /// 编号
        /// </summary>
        public long Id
        {
            // A long key, with IdStr giving its text form.
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 编号字符串
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 空间编号
        /// </summary>
        private long _productareaid;

        /// <summary>
        /// 空间编号
        /// </summary>
        public long ProductAreaId
        {
            // Points to WholeHouseProductArea.Id, the area that owns this package.
            get { return _productareaid; }
            set { _productareaid = value; }

        }

        /// <summary>
        /// 空间编号字符串
        /// </summary>
        public string ProductAreaIdStr
        {
            get { return ProductAreaId.ToString(); }

        }

        /// <summary>
        /// 套餐名称
        /// </summary>
        private string _name;

        /// <summary>
        /// 套餐名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// 排序
        /// </summary>
        private int _orderindex;

        /// <summary>
        /// 排序
        /// </summary>
        public int OrderIndex
        {
            get { return _orderindex; }
            set { _orderindex = value; }
        }

        /// <summary>
        /// 是否显示原价
        /// </summary>
        private bool _isshoworiginalprice;

        /// <summary>
        /// 是否显示原价
        /// </summary>
        public bool IsShowOriginalPrice
        {
            // Only decides whether OldPackagePrice is shown; both prices are stored either way.
            get { return _isshoworiginalprice; }
            set { _isshoworiginalprice = value; }
        }

        /// <summary>
        /// 产品字符串
        /// </summary>
        private string _productstr;

        /// <summary>
        /// 产品字符串
        /// </summary>
        public string ProductStr
        {
            // The product list in serialised string form; WholeHouseProductList holds the same
            // products as objects and nothing here keeps the two in step.
            get { return _productstr; }
            set { _productstr = value; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _createtime;

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        #endregion

        /// <summary>
        /// 套餐下的产品
        /// </summary>
        public List<WholeHouseProduct> WholeHouseProductList { get; set; } = new List<WholeHouseProduct>();

        /// <summary>
        /// 是否未启用
        /// </summary>
        public bool IsUnEnable { get; set; }

        /// <summary>
        /// 套餐原价
        /// </summary>
        public decimal OldPackagePrice { get; set; }

        /// <summary>
        /// 套餐总价
        /// </summary>
        public decimal PackagePrice { get; set; }

        /// <summary>
        /// A flag for new packages that are not saved yet; it is not part of the entity-property
        /// region.
        /// </summary>
        public bool IsNew { get; set; }
    }
}
