/*
 * Links a product to a decoration record and carries the display, pricing, stock, presale and
 * commission details read alongside it. Members in the Model region are field-backed and have id
 * text helpers; the rest are auto-properties filled by whatever builds the object. Two read-only
 * aliases, Name and SpeValue, return ProductName and SpecName. PresellEndTimeTxt formats
 * PresellEndTime, and ShareProductData starts as a fresh instance, so it is not null unless
 * someone assigns null.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// LifeDecorateProduct
    /// </summary>	
    [Serializable]
    public class LifeDecorateProduct
    {
        #region Model
        private long _id;
        /// <summary>
        /// Id
        /// </summary>
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// Base-10 text of Id; the other Str members follow the same pattern for their ids.
        /// </summary>
        public string IdStr
        {
            get
            {
                return Id.ToString();
            }
        }
        private long _decorateid;
        /// <summary>
        /// 装修ID
        /// </summary>
        public long DecorateId
        {
            set { _decorateid = value; }
            get { return _decorateid; }
        }
        public string DecorateIdStr
        {
            get
            {
                return DecorateId.ToString();
            }
        }
        private long _productid;
        /// <summary>
        /// 商品ID
        /// </summary>
        public long ProductId
        {
            set { _productid = value; }
            get { return _productid; }
        }
        public string ProductIdStr
        {
            get
            {
                return ProductId.ToString();
            }
        }
        /// <summary>
        /// The unit id is stored apart from UnitName and Conversion, and no lookup ties these
        /// together in this class.
        /// </summary>
        private long _unitid;
        /// <summary>
        /// 单位ID
        /// </summary>
        public long UnitId
        {
            set { _unitid = value; }
            get { return _unitid; }
        }

        public string UnitIdStr
        {
            get
            {
                return UnitId.ToString();
            }
        }

        private string _remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        private bool _istop;
        /// <summary>
        /// 是否置顶
        /// </summary>
        public bool IsTop
        {
            set { _istop = value; }
            get { return _istop; }
        }
        private int _orderindex;
        /// <summary>
        /// 排序
        /// </summary>
        public int OrderIndex
        {
            set { _orderindex = value; }
            get { return _orderindex; }
        }
        #endregion Model

        public string ProductCode
        {
            get;set;
            
        }
        public string ProductName
        {
            get; set;

        }
        /// <summary>
        /// Read-only alias of ProductName: it has no setter, reflects later changes to ProductName
        /// and is null whenever ProductName is.
        /// </summary>
        public string Name
        {
            get
            {
                return ProductName;
            }
            
        }
        public string ImgName
        {
            get; set;

        }

        public string SpecName
        {
            get; set;
        }
        /// <summary>
        /// Read-only alias of SpecName; setting SpecName is the only way to change it.
        /// </summary>
        public string SpeValue
        {
            get
            {
                return SpecName;
            }
        }

        public Guid ProductManufacturersId
        {
            get; set;
        }

        public Guid ProductCustomerId
        {
            get;set;
        }

        public decimal Price
        {
            get; set;
        }
        public decimal OrderPrice
        {
            get;set;
        }
        public string ProductImgUrl
        {
            get; set;
        }
        public bool IsAllUnit
        {
            get; set;
        }
        public string UnitName
        {
            get; set;
        }
        /// <summary>
        /// Plain decimal with no range check; 0 and negative values are stored as given.
        /// </summary>
        public decimal Conversion
        {
            get; set;
        }
        public decimal StockQty
        {
            get; set;
        }
        public bool IsSalesPresell
        {
            get; set;
        }
        public string PromotionName
        {
            get; set;
        }
        public bool IsOrder
        {
            get; set;
        }
        public bool IsAllowPriceName
        {
            get; set;
        }
        public string PriceName
        {
            get; set;
        }
        public int CustomType
        {
            get;set;
        }
        public int PresellType
        {
            get;set;
        }
        public int PresellState
        {
            get; set;
        }
        /// <summary>
        /// Defaults to DateTime.MinValue when never set, and PresellEndTimeTxt then formats that
        /// minimum date.
        /// </summary>
        public DateTime PresellEndTime
        {
            get;set;
        }
        /// <summary>
        /// Uses the standard "f" pattern, long date plus short time in the current culture, so the
        /// text changes with the thread's culture.
        /// </summary>
        public string PresellEndTimeTxt
        {
            get { return PresellEndTime.ToString("f"); }
        }
        public decimal SoldPercent
        {
            get; set;
        }
        public int CommissionType
        {
            get;set;
        }
        /// <summary>
        /// Commission, income and thrift values come in unsuffixed and 2 pairs; the class stores
        /// each one on its own and never derives one from another.
        /// </summary>
        public int ProductCommissionType
        {
            get; set;
        }
        public int ProductCommissionType2
        {
            get; set;
        }
        public decimal LevelOne
        {
            get; set;
        }
        public decimal LevelTwo
        {
            get; set;
        }
        public decimal ProductIncome
        {
            get; set;
        }
        public decimal ProductIncome2
        {
            get; set;
        }
        public decimal ProductThrift
        {
            get; set;
        }
        public decimal ProductThrift2
        {
            get; set;
        }
        /// <summary>
        /// Created with the object so callers can set its members at once; using the setter
        /// replaces the whole instance rather than merging into it.
        /// </summary>
        public ShareProductData ShareProductData
        {
            get;set;
        }=new ShareProductData();
    }
}
