/*
 * Describes one product line of a logistics record: the keys tying it to the record, product and
 * stockroom, the product's descriptions, units and unit conversions, and its prices, volumes and
 * quantities. Each property is a plain get/set over its own field or an auto-property that stores
 * and returns values unchanged, with no validation or derived calculation. Every quantity, price,
 * volume and conversion ratio is a string, so arithmetic such as count times price, or main-unit
 * count times conversion, happens outside this class after parsing. It repeats some
 * View_LogisticsOrder members, such as StockRoomId, RoomName and ProductCode, with different types
 * in places: OutputCount, MarketPrice and CostPrice are strings here and decimals there.
 */
using System;
namespace BraveRel.Model
{
    /// <summary>
    /// 表的实体类View_LogisticsProduct
    /// </summary>
    public class View_LogisticsProduct
    {
        #region Property
        /// <summary>
        /// Backing fields. Unset strings read as null, the int and long keys as 0 and _Release as
        /// false.
        /// </summary>
        private int _Index;
        private long _LogisticsId;
        private long _ProductId;
        /// <summary>
        /// Quantities in the base unit and in the main unit are stored in separate fields; nothing
        /// here converts one into the other.
        /// </summary>
        private string _OutputCount;
        private string _OutputCountM;
        private System.Guid _StockRoomId;
        private string _RoomName;
        /// <summary>
        /// Backs the lowercase property release.
        /// </summary>
        private bool _Release;
        private string _IsGift;
        private int _OrderIndex;
        private string _ProductCode;
        private string _ProductName;
        private string _ProductOnlyName;
        private string _ImgName;
        private System.Guid _ProductCustomerId;
        private string _ProductSpec;
        private string _ModelNum;
        private string _UnitName;
        private string _UnitNameM;
        private string _Conversion1;
        private string _Barcode;
        private string _MarketPrice;
        private string _CostPrice;
        private string _ProductCategory;
        private string _ProductBrand;
        private string _ProductLabel;
        private string _UnitVolume;
        private string _SumVolume;
        private string _UnitPrice;
        private string _OrderUnitPrice;
        private string _OrderCount;
        private string _SumPrice;
        private string _SumMarketPrice;
        private string _ProductRemark;
        private string _OldPrice;
        /// <summary>
        /// These sit alongside _UnitNameM and _OutputCountM with their own storage, so setting one
        /// pair leaves the other unchanged.
        /// </summary>
        private string _M_UnitName;
        private string _M_OutputCount;
        private string _Conversion;
        private string _BasicUnitName;
        private string _BasicOutputCount;
        private string _BasicUnitPrice;
        /// <summary>
        ///序
        /// </summary>		
        public int Index
        {
            // Any int is accepted; no uniqueness across lines is checked.
            get
            {
                return _Index;
            }
            set
            {
                _Index = value;
            }
        }
        /// <summary>
        /// 物流单业务ID
        /// </summary>		
        public long LogisticsId
        {
            // A long, matching the type of View_LogisticsOrder.Id. The class does not check that
            // the record exists.
            get
            {
                return _LogisticsId;
            }
            set
            {
                _LogisticsId = value;
            }
        }
        /// <summary>
        /// 商品ID
        /// </summary>		
        public long ProductId
        {
            get
            {
                return _ProductId;
            }
            set
            {
                _ProductId = value;
            }
        }
        /// <summary>
        /// 出库数量
        /// </summary>		
        public string OutputCount
        {
            // Not derived from OutputCountM and Conversion. If the filler stores OutputCountM "2"
            // and OutputCount "24", both come back as given.
            get
            {
                return _OutputCount;
            }
            set
            {
                _OutputCount = value;
            }
        }
        /// <summary>
        /// 按主单位输入数量
        /// </summary>		
        public string OutputCountM
        {
            get
            {
                return _OutputCountM;
            }
            set
            {
                _OutputCountM = value;
            }
        }

        /// <summary>
        /// 出库仓库ID
        /// </summary>		
        public System.Guid StockRoomId
        {
            get
            {
                return _StockRoomId;
            }
            set
            {
                _StockRoomId = value;
            }
        }
        /// <summary>
        /// 仓库名称
        /// </summary>		
        public string RoomName
        {
            get
            {
                return _RoomName;
            }
            set
            {
                _RoomName = value;
            }
        }
        /// <summary>
        ///已释放
        /// </summary>		
        public bool release
        {
            // Lowercase property name over _Release. Name matching in C# reflection is
            // case-sensitive by default, so mapping code must use release.
            get
            {
                return _Release;
            }
            set
            {
                _Release = value;
            }
        }
        /// <summary>
        /// 是否赠品
        /// </summary>		
        public string IsGift
        {
            // A flag in string form, so callers compare its text.
            get
            {
                return _IsGift;
            }
            set
            {
                _IsGift = value;
            }
        }
        /// <summary>
        /// 排序
        /// </summary>		
        public int OrderIndex
        {
            // Sort position kept apart from Index; the two need not agree.
            get
            {
                return _OrderIndex;
            }
            set
            {
                _OrderIndex = value;
            }
        }
        /// <summary>
        /// 商品编号
        /// </summary>		
        public string ProductCode
        {
            get
            {
                return _ProductCode;
            }
            set
            {
                _ProductCode = value;
            }
        }
        /// <summary>
        /// 商品简称
        /// </summary>		
        public string ProductName
        {
            get
            {
                return _ProductName;
            }
            set
            {
                _ProductName = value;
            }
        }
        /// <summary>
        ///商品全称
        /// </summary>		
        public string ProductOnlyName
        {
            get
            {
                return _ProductOnlyName;
            }
            set
            {
                _ProductOnlyName = value;
            }
        }
        /// <summary>
        /// 商品图片名称，如：1-131223095446.jpg
        /// </summary>		
        public string ImgName
        {
            // Holds only the file name; no path is built here.
            get
            {
                return _ImgName;
            }
            set
            {
                _ImgName = value;
            }
        }
        /// <summary>
        ///商品SKUID
        /// </summary>		
        public System.Guid ProductCustomerId
        {
            get
            {
                return _ProductCustomerId;
            }
            set
            {
                _ProductCustomerId = value;
            }
        }
        /// <summary>
        /// 商品规格
        /// </summary>		
        public string ProductSpec
        {
            get
            {
                return _ProductSpec;
            }
            set
            {
                _ProductSpec = value;
            }
        }
        /// <summary>
        /// 商品型号
        /// </summary>		
        public string ModelNum
        {
            get
            {
                return _ModelNum;
            }
            set
            {
                _ModelNum = value;
            }
        }
        /// <summary>
        ///系统基本单位名称
        /// </summary>		
        public string UnitName
        {
            get
            {
                return _UnitName;
            }
            set
            {
                _UnitName = value;
            }
        }
        /// <summary>
        ///按主单位拣货的单位
        /// </summary>		
        public string UnitNameM
        {
            get
            {
                return _UnitNameM;
            }
            set
            {
                _UnitNameM = value;
            }
        }
        /// <summary>
        /// 系统基本单位与商品自定义单位关系
        /// </summary>		
        public string Conversion1
        {
            // A second ratio string, separate from Conversion below; neither is parsed or checked
            // here.
            get
            {
                return _Conversion1;
            }
            set
            {
                _Conversion1 = value;
            }
        }
        /// <summary>
        ///商品条码
        /// </summary>		
        public string Barcode
        {
            get
            {
                return _Barcode;
            }
            set
            {
                _Barcode = value;
            }
        }
        /// <summary>
        /// 商品市场价
        /// </summary>		
        public string MarketPrice
        {
            // Price as text, unlike the decimal MarketPrice on View_LogisticsOrder.
            get
            {
                return _MarketPrice;
            }
            set
            {
                _MarketPrice = value;
            }
        }
        /// <summary>
        /// 商品成本价
        /// </summary>		
        public string CostPrice
        {
            get
            {
                return _CostPrice;
            }
            set
            {
                _CostPrice = value;
            }
        }
        /// <summary>
        ///商品类别
        /// </summary>		
        public string ProductCategory
        {
            get
            {
                return _ProductCategory;
            }
            set
            {
                _ProductCategory = value;
            }
        }
        /// <summary>
        /// 商品品牌
        /// </summary>		
        public string ProductBrand
        {
            get
            {
                return _ProductBrand;
            }
            set
            {
                _ProductBrand = value;
            }
        }
        /// <summary>
        /// 商品标签
        /// </summary>		
        public string ProductLabel
        {
            get
            {
                return _ProductLabel;
            }
            set
            {
                _ProductLabel = value;
            }
        }
        /// <summary>
        /// 商品体积
        /// </summary>		
        public string UnitVolume
        {
            get
            {
                return _UnitVolume;
            }
            set
            {
                _UnitVolume = value;
            }
        }
        /// <summary>
        /// 合计体积
        /// </summary>		
        public string SumVolume
        {
            get
            {
                return _SumVolume;
            }
            set
            {
                _SumVolume = value;
            }
        }
        /// <summary>
        /// 不含税单价
        /// </summary>		
        public string UnitPrice
        {
            // Separate from OrderUnitPrice; the class does not derive one from the other by any
            // tax rate.
            get
            {
                return _UnitPrice;
            }
            set
            {
                _UnitPrice = value;
            }
        }
        /// <summary>
        /// 含税单价
        /// </summary>		
        public string OrderUnitPrice
        {
            get
            {
                return _OrderUnitPrice;
            }
            set
            {
                _OrderUnitPrice = value;
            }
        }
        /// <summary>
        ///订货数量
        /// </summary>		
        public string OrderCount
        {
            // Ordered quantity, independent of OutputCount, so a shortfall between them is not
            // computed here.
            get
            {
                return _OrderCount;
            }
            set
            {
                _OrderCount = value;
            }
        }
        /// <summary>
        ///含税合计
        /// </summary>		
        public string SumPrice
        {
            // Not computed here. With OrderUnitPrice "10.00" and OutputCount "3", this is whatever
            // string was assigned, not an automatic "30.00".
            get
            {
                return _SumPrice;
            }
            set
            {
                _SumPrice = value;
            }
        }
        /// <summary>
        ///合计市场价
        /// </summary>		
        public string SumMarketPrice
        {
            get
            {
                return _SumMarketPrice;
            }
            set
            {
                _SumMarketPrice = value;
            }
        }
        /// <summary>
        ///商品备注
        /// </summary>		
        public string ProductRemark
        {
            get
            {
                return _ProductRemark;
            }
            set
            {
                _ProductRemark = value;
            }
        }
        /// <summary>
        /// 原含税单价
        /// </summary>		
        public string OldPrice
        {
            // Earlier price text, kept unchanged when UnitPrice or OrderUnitPrice changes.
            get
            {
                return _OldPrice;
            }
            set
            {
                _OldPrice = value;
            }
        }
        /// <summary>
        /// 主单位名称
        /// </summary>		
        public string M_UnitName
        {
            get
            {
                return _M_UnitName;
            }
            set
            {
                _M_UnitName = value;
            }
        }
        /// <summary>
        ///按主单位拣货的数量
        /// </summary>		
        public string M_OutputCount
        {
            get
            {
                return _M_OutputCount;
            }
            set
            {
                _M_OutputCount = value;
            }
        }
        /// <summary>
        ///商品与基本单位的比例
        /// </summary>		
        public string Conversion
        {
            // Ratio as text; parsing it and guarding against zero when dividing is left to
            // callers.
            get
            {
                return _Conversion;
            }
            set
            {
                _Conversion = value;
            }
        }

        /// <summary>
        /// 基本单位名称
        /// </summary>		
        public string BasicUnitName
        {
            get
            {
                return _BasicUnitName;
            }
            set
            {
                _BasicUnitName = value;
            }
        }
        /// <summary>
        /// 基本单位数量
        /// </summary>		
        public string BasicOutputCount
        {
            // Stored as given, not recomputed from M_OutputCount and Conversion.
            get
            {
                return _BasicOutputCount;
            }
            set
            {
                _BasicOutputCount = value;
            }
        }
        /// <summary>
        /// 基本单位单价
        /// </summary>		
        public string BasicUnitPrice
        {
            get
            {
                return _BasicUnitPrice;
            }
            set
            {
                _BasicUnitPrice = value;
            }
        }


        /// <summary>
        /// 供应商名称
        /// </summary>		
        public string SupplierName
        {
            // Auto-property; null until set and not tied to SupplierId.
            get; set;
        }

        /// <summary>
        /// 是否从配送商补进来的
        /// </summary>
        public Boolean IsFromSupply
        {
            // Auto-property that reads false when never set.
            get; set;
        }
        /// <summary>
        /// 供应商/配送商ID
        /// </summary>
        public Guid SupplierId
        {
            // Auto-property Guid, assigned independently of SupplierName and IsFromSupply.
            get; set;
        }
        #endregion Model
    }
}
