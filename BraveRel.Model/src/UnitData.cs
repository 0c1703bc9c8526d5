/*
 * Models one unit of measure for a tenant, optionally tied to a customer and a product. It also
 * holds unit conversion settings, several prices and order-quantity limits. Only Name carries a
 * validation rule; no member derives anything, and each property returns the last value set.
 * Fields have no initializers, so strings start null, decimals at 0, bools false and Guids at
 * Guid.Empty.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace BraveRel.Model
{
	/// <summary>
	/// 单位表
	/// </summary>
	[Serializable]
	public class UnitData
	{
		#region Model
		private long _id;
		private Guid _manufacturersid;
		private string _name;
		private int _orderindex;
		private bool _release;
        private Guid _CustomerId;
        private bool _IsAgency;
        private bool _isfromsupply;
        private string _ProductId;
        /// <summary>
        /// The conversion flag, unit name and ratio are stored independently, and nothing here
        /// requires a non-zero ratio. A reader who divides by Conversion must handle 0, because
        /// decimal division by zero throws DivideByZeroException.
        /// </summary>
        private bool _isEnableUnit;   // 是否启用单位转换单位
        private string _conversionUnitName;  // 转换单位名称
        private decimal _conversion;   // 转换比
        private bool _isMinUnitName;  // 是否使用最小单位
        private string _minUnitName;   // 最小单位
        /// <summary>
        /// This field is public and also backs Markprice, so writes through either path change the
        /// same value.
        /// </summary>
        public decimal _markprice;  // 商品指导价
        private decimal _price;  // 进货价
        private decimal _cusPrice;  // 销售价（批发价）
        private decimal _LoadingFee;	// 装卸费
        private decimal _sharePrice;	// 零售价
        /// <summary>
        /// The minimum and maximum order counts are not compared here, so nothing keeps the minimum
        /// at or below the maximum.
        /// </summary>
        private decimal _minOrderCount; //最小订货量
        private decimal _maxOrderCount; //最大订货量
        private Guid _QuarazoDataId;

		/// <summary>
		/// 主键
		/// </summary>
		public long Id
		{
			set{ _id=value;}
			get{return _id;}
		}
        /// <summary>
        /// Computed from Id on each read; for example, Id 7 gives "7".
        /// </summary>
        public string IdStr
        {
            get { return this.Id.ToString(); }
        }
		/// <summary>
		/// 厂商Id
		/// </summary>
		public Guid ManufacturersId
		{
			set{ _manufacturersid=value;}
			get{return _manufacturersid;}
		}
        public string ManufacturersIdStr
        {
            get { return this.ManufacturersId.ToString(); }
        }
		/// <summary>
		/// 单位名称
		/// </summary>
        [Required(ErrorMessage = "单位名称不能为空")]
		public string Name
		{
			// Required rejects null, empty and whitespace-only names, so a name made only of
			// spaces fails validation.
			set{ _name=value;}
			get{return _name;}
		}
		/// <summary>
		/// 排序
		/// </summary>
		public int OrderIndex
		{
			set{ _orderindex=value;}
			get{return _orderindex;}
		}
		/// <summary>
		/// 假删
		/// </summary>
		public bool Release
		{
			set{ _release=value;}
			get{return _release;}
		}
        /// <summary>
        /// 客户ID
        /// </summary>
        public Guid CustomerId
        {
            get { return _CustomerId; }
            set { _CustomerId = value; }
        }
        /// <summary>
        /// 是否一级批发单位商
        /// </summary>
        public bool IsAgency
        {
            get { return _IsAgency; }
            set { _IsAgency = value; }
        }
        /// <summary>
        /// 是否来自供应商
        /// </summary>
        public bool IsFromSupply
        {
            set { _isfromsupply = value; }
            get { return _isfromsupply; }
        }
        /// <summary>
        /// ProductId is a string here, while Product_logistics_mid holds ProductId as a long, so
        /// comparing the two needs a conversion.
        /// </summary>
        public string ProductId
        {
            get { return _ProductId; }
            set { _ProductId = value; }
        }

        /// <summary>
        /// 是否启用单位转换单位
        /// </summary>
        public bool IsEnableUnit
        {
            // IsEnableUnit starts false, so a new instance has conversion off even if Conversion
            // is set.
            get { return _isEnableUnit; }
            set { _isEnableUnit = value; }
        }
        /// <summary>
        /// 转换单位名称
        /// </summary>
        public string ConversionUnitName
        {
            get { return _conversionUnitName; }
            set { _conversionUnitName = value; }
        }
        /// <summary>
        /// 转换比
        /// </summary>
        public decimal Conversion
        {
            get { return _conversion; }
            set { _conversion = value; }
        }
        /// <summary>
        /// 是否使用最小单位
        /// </summary>
        public bool IsMinUnitName
        {
            get { return _isMinUnitName; }
            set { _isMinUnitName = value; }
        }
        /// <summary>
        /// 最小单位
        /// </summary>
        public string MinUnitName
        {
            get { return _minUnitName; }
            set { _minUnitName = value; }
        }
        /// <summary>
        /// 商品指导价
        /// </summary>
        public decimal Markprice
        {
            get { return _markprice; }
            set { _markprice = value; }
        }
        /// <summary>
        /// 进货价
        /// </summary>
        public decimal Price
        {
            // Price, CusPrice, SharePrice, Markprice and LoadingFee are separate decimals; none is
            // computed from another, so each must be set on its own.
            get { return _price; }
            set { _price = value; }
        }
        /// <summary>
        /// 销售价（批发价）
        /// </summary>
        public decimal CusPrice
        {
            get { return _cusPrice; }
            set { _cusPrice = value; }
        }
        /// <summary>
        /// 装卸费
        /// </summary>
        public decimal LoadingFee
        {
            get { return _LoadingFee; }
            set { _LoadingFee = value; }
        }
        /// <summary>
        /// 零售价
        /// </summary>
        public decimal SharePrice
        {
            get { return _sharePrice; }
            set { _sharePrice = value; }
        }
        /// <summary>
        /// 最小订货量
        /// </summary>
        public decimal MinOrderCount
        {
            get { return _minOrderCount; }
            set { _minOrderCount = value; }
        }
        /// <summary>
        /// 最大订货量
        /// </summary>
        public decimal MaxOrderCount
        {
            get { return _maxOrderCount; }
            set { _maxOrderCount = value; }
        }
        /// <summary>
        /// A Guid that starts at Guid.Empty, the same type as LoginData's property of this name.
        /// </summary>
        public Guid QuarazoDataId
        {
            get { return _QuarazoDataId; }
            set { _QuarazoDataId = value; }
        }
		#endregion Model

        /// <summary>
        /// 批发商名称
        /// </summary>
        public string SupplierName
        {
            // Declared outside the Model region; it has no initializer and starts null.
            get;
            set;
        }
    }
}
