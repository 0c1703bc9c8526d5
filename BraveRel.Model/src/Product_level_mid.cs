/*
 * Links a product to a dealer level for a manufacturer and stores the purchase rules for that
 * level: whether the level may buy, its order price, minimum and maximum quantities, release flag
 * and two price-name flags. The auto-properties at the top add availability, visibility, drop-ship
 * and calculation flags, a new order price, and the string ids LevelId2 and Id2. Those string ids
 * are kept apart from the long LevelId and Id and their computed Str forms.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 表UD_Product_level_mid实体类
    /// </summary>
    [Serializable]
    public class Product_level_mid {
        #region 属性

        /// <summary>
        /// Availability and IsHidden are independent flags. Neither is read by any other member.
        /// </summary>
        public bool IsUserPower { get;set; }//是否可用：　true可用，false 不可用

        public bool IsHidden { get; set; }//是否可见

        /// <summary>
        /// LevelId2 and Id2 are stored strings, not derived from LevelId and Id the way LevelIdStr
        /// and IdStr are. Setting one never updates the other.
        /// </summary>
        public string LevelId2 { get; set; }
        public string Id2 { get; set; }
        /// <summary>
        /// Stored independently of OrderPrice. Neither property reads the other.
        /// </summary>
        public decimal OrderPriceNew { get; set; }
        /// <summary>
        /// Plain flags with no logic attached here.
        /// </summary>
        public bool DropShipPower { get; set; }
        public bool IsCalculate { get; set; }

        private long _id;
        /// <summary>
        /// 关系ID
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }//取得或设置关系ID。
        }

        public string IdStr
        {
            get { return Id.ToString(); }
        }

        private Guid _manufacturersid;
        /// <summary>
        /// 厂商ID
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }//取得或设置厂商ID。
        }

        private long _productid;
        /// <summary>
        /// 产品ID
        /// </summary>
        public long ProductId
        {
            get { return _productid; }
            set { _productid = value; }//取得或设置产品ID。
        }

        /// <summary>
        /// Recomputed from ProductId on every read.
        /// </summary>
        public string ProductIdStr
        {
            get { return ProductId.ToString(); }
        }

        private long _levelid;
        /// <summary>
        /// 级别ID
        /// </summary>
        public long LevelId
        {
            get { return _levelid; }
            set { _levelid = value; }//取得或设置级别ID。
        }

        /// <summary>
        /// Rebuilt from LevelId each time. Unlike LevelId2, it always agrees with the long value.
        /// </summary>
        public string LevelIdStr
        {
            get { return LevelId.ToString(); }
        }

        private bool _isorder;
        /// <summary>
        /// 是否可购买
        /// </summary>
        public bool IsOrder
        {
            get { return _isorder; }
            set { _isorder = value; }//取得或设置是否可购买。
        }

        /// <summary>
        /// The price this level pays. OrderPriceNew is a separate value alongside it.
        /// </summary>
        private decimal _orderprice;
        /// <summary>
        /// 订单价格
        /// </summary>
        public decimal OrderPrice
        {
            get { return _orderprice; }
            set { _orderprice = value; }//取得或设置订单价格。
        }

        /// <summary>
        /// Quantities are decimal, so fractional counts such as 0.5 are accepted. Nothing here
        /// checks MinOrderCount against MaxOrderCount.
        /// </summary>
        private decimal _minordercount;
        /// <summary>
        /// 最小购买数量
        /// </summary>
        public decimal MinOrderCount
        {
            get { return _minordercount; }
            set { _minordercount = value; }//取得或设置最小购买数量。
        }

        private decimal _maxordercount;
        /// <summary>
        /// 最大购买数量
        /// </summary>
        public decimal MaxOrderCount
        {
            get { return _maxordercount; }
            set { _maxordercount = value; }//取得或设置最大购买数量。
        }

        private bool _release;
        /// <summary>
        /// 发布标识
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }//取得或设置发布标识。
        }
        /// <summary>
        /// IsAllowPriceName and CustomAllowPriceName are two independent flags. No member combines
        /// them.
        /// </summary>
        private bool _isallowpricename;
        /// <summary>
        /// 是否允许填写名称规格
        /// </summary>
        public bool IsAllowPriceName
        {
            get { return _isallowpricename; }
            set { _isallowpricename = value; }//取得或设置是否允许填写名称规格。
        }

        private bool _customallowpricename;
        /// <summary>
        /// 自定义允许填写名称规格
        /// </summary>
        public bool CustomAllowPriceName
        {
            get { return _customallowpricename; }
            set { _customallowpricename = value; }//取得或设置自定义允许填写名称规格。
        }

        #endregion
    }
}
