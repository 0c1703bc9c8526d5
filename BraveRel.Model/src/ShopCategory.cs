/*
 * Holds one shop category tied to a manufacturer Guid. It has a name, a product category id kept
 * as a string, a display order and a release flag. It also carries a ProductCategoryName, which
 * this class never fills.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class ShopCategory
    {
        #region Model
        private long _id;
        private Guid _manufacturersid;
        private string _name;
        private string _productcategoryid;
        private int _orderindex;
        private bool _release;
        public long Id { get { return _id; } set { _id = value; } }
        public string IdStr { get { return Id.ToString(); } }
        public Guid ManufacturersId { get { return _manufacturersid; } set { _manufacturersid = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        /// <summary>
        /// Typed as string, unlike the long Id, and no format is checked on it.
        /// </summary>
        public string ProductCategoryId { get { return _productcategoryid; } set { _productcategoryid = value; } }
        public int OrderIndex { get { return _orderindex; } set { _orderindex = value; } }
        public bool Release { get { return _release; } set { _release = value; } }
        #endregion Model

        #region 自定义支持
        public string ProductCategoryName { get; set; }
        #endregion
    }
}
