/*
 * Ties a product to a level within a WId for a manufacturer, storing a discount ratio and an order
 * price side by side with a Release flag. Nothing here computes OrderPrice from DiscountRatio, so
 * both are kept as given. The long ids have read-only text twins built on every read.
 */
using System;

namespace BraveRel.Model {
    [Serializable]
    public class Product_level_wholehouse_mid{

        private long _id;

        private Guid _manufacturersid;

        private long _wid;

        private long _productid;

        private long _levelid;

        private Decimal _discountratio;

        private Decimal _orderprice;

        private bool _release;

        public long Id{
            get{ return _id; }
            set{ _id = value; }
        }

        public string IdStr {
            get{ return Id.ToString(); }
        }

        public Guid ManufacturersId{
            get{ return _manufacturersid; }
            set{ _manufacturersid = value; }
        }

        public long WId{
            get{ return _wid; }
            set{ _wid = value; }
        }

        /// <summary>
        /// Text form of WId, recomputed on every read.
        /// </summary>
        public string WIdStr {
            get{ return WId.ToString(); }
        }

        public long ProductId{
            get{ return _productid; }
            set{ _productid = value; }
        }

        public string ProductIdStr {
            get{ return ProductId.ToString(); }
        }

        public long LevelId{
            get{ return _levelid; }
            set{ _levelid = value; }
        }

        public string LevelIdStr {
            get{ return LevelId.ToString(); }
        }

        public Decimal DiscountRatio{
            get{ return _discountratio; }
            set{ _discountratio = value; }
        }

        public Decimal OrderPrice{
            get{ return _orderprice; }
            set{ _orderprice = value; }
        }

        public bool Release {
            get { return _release; }
            set { _release = value; }
        }

        /// <summary>
        /// LevelName and LevelPrice are auto-properties apart from the stored fields. Nothing here
        /// fills them, so they stay null and zero until a caller sets them.
        /// </summary>
        public string LevelName { get; set; }

        public Decimal LevelPrice { get; set; }
    }
}
