/*
 * Describes one shop in a serializable record: plain field-backed properties for identity,
 * address, coordinates, contact, page content, shipping and return settings, plus computed views
 * over some of those strings. ShipType is parsed on every read of IsLogistic, IsExpress and
 * IsDelivery, and MainBusiness on every read of MainBusinessList, so these views always reflect
 * the current strings and cost one split per call. ShopCategoryWeightStr formats
 * ShopCategoryWeightList, which has no link to the CategoryIds field. ShopReturnPolicyList and
 * ShopCustomDataList start as empty lists, while AttachmentList, ShopProductList and
 * ShopCategoryWeightList start null until assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BraveRel.Model
{
    /// <summary>
    /// 门店信息表
    /// </summary>
    [Serializable]
	public class ShopInfo
	{
        #region Model
		private long _id;
		private Guid _manufacturersid;
		private string _shopname;
		private string _mainbusiness;
		/// <summary>
		/// Kept as a single string; no code in this class splits or checks it, so its separator
		/// format is decided by whatever code writes it.
		/// </summary>
		private string _categoryids;
		private string _styleids;
		private string _shopaddress;
		/// <summary>
		/// Longitude and latitude are decimal and default to 0 when unset; nothing here checks
		/// their ranges.
		/// </summary>
		private decimal _longitude;
		private decimal _latitude;
		private string _linkman;
		private string _linkphone;
		private bool _isshowprice;
		private string _module1;
		private string _module2;
		private string _module3;
		/// <summary>
		/// ImgName, LogoName and VideoName each hold a single name as a string; no URL is built
		/// from them in this class.
		/// </summary>
		private string _imgname;
		private string _logoname;
		private string _videoname;
		private string _description;
		private string _shopcode;
		private int _orderindex;
		private DateTime _createtime;
		private DateTime _updatetime;
		private bool _release;
		/// <summary>
		/// Comma-separated list of ship-type values; the IsLogistic, IsExpress and IsDelivery
		/// properties read it, so changing its separator or format changes their results.
		/// </summary>
		private string _shiptype;
		private int _returntype;
		private int _packingtype;
		private string _operationperiod;
		private int _staffqtyrange;
        /// <summary>
        /// Province, City and Area are integer codes stored as given; this class does not resolve
        /// them to names.
        /// </summary>
        private int _province;
        private int _city;
        private int _area;
        private DateTime _qybbegintime;
        private DateTime _qybendtime;
        /// <summary>
        /// 门店Id
        /// </summary>
        public long Id
		{
			set{ _id=value;}
			get{return _id;}
		}

		public string IdStr
		{
			get { return Id.ToString(); }
		}

		/// <summary>
		/// 生产商编号
		/// </summary>
		public Guid ManufacturersId
		{
			set{ _manufacturersid=value;}
			get{return _manufacturersid;}
		}
		/// <summary>
		/// 门店名称
		/// </summary>
		public string ShopName
		{
			set{ _shopname=value;}
			get{return _shopname;}
		}
		/// <summary>
		/// 门店主营产品
		/// </summary>
		public string MainBusiness
		{
			set{ _mainbusiness=value;}
			get{return _mainbusiness;}
		}
		/// <summary>
		/// 门店设置的产品一级分类
		/// </summary>
		public string CategoryIds
		{
			set{ _categoryids=value;}
			get{return _categoryids;}
		}
		/// <summary>
		/// 产品风格类型
		/// </summary>
		public string StyleIds
		{
			set{ _styleids=value;}
			get{return _styleids;}
		}
		/// <summary>
		/// 门店具体地址
		/// </summary>
		public string ShopAddress
		{
			set{ _shopaddress=value;}
			get{return _shopaddress;}
		}
		/// <summary>
		/// 经度
		/// </summary>
		public decimal Longitude
		{
			set{ _longitude=value;}
			get{return _longitude;}
		}
		/// <summary>
		/// 纬度
		/// </summary>
		public decimal Latitude
		{
			set{ _latitude=value;}
			get{return _latitude;}
		}
		/// <summary>
		/// 联系人
		/// </summary>
		public string Linkman
		{
			set{ _linkman=value;}
			get{return _linkman;}
		}
		/// <summary>
		/// 联系手机
		/// </summary>
		public string LinkPhone
		{
			set{ _linkphone=value;}
			get{return _linkphone;}
		}
		/// <summary>
		/// 是否显示门店价格
		/// </summary>
		public bool IsShowPrice
		{
			set{ _isshowprice=value;}
			get{return _isshowprice;}
		}
		/// <summary>
		/// 页面模块1
		/// </summary>
		public string Module1
		{
			set{ _module1=value;}
			get{return _module1;}
		}
		/// <summary>
		/// 页面模块2
		/// </summary>
		public string Module2
		{
			set{ _module2=value;}
			get{return _module2;}
		}
		/// <summary>
		/// 页面模块3
		/// </summary>
		public string Module3
		{
			set{ _module3=value;}
			get{return _module3;}
		}
		/// <summary>
		/// 展厅内景门店图片
		/// </summary>
		public string ImgName
		{
			set{ _imgname=value;}
			get{return _imgname;}
		}
		/// <summary>
		/// 门店LOGO
		/// </summary>
		public string LogoName
		{
			set{ _logoname=value;}
			get{return _logoname;}
		}
		/// <summary>
		/// 门店视频
		/// </summary>
		public string VideoName
		{
			set{ _videoname=value;}
			get{return _videoname;}
		}
		/// <summary>
		/// 门店描述
		/// </summary>
		public string Description
		{
			set{ _description=value;}
			get{return _description;}
		}
		/// <summary>
		/// 门店编码
		/// </summary>
		public string ShopCode
		{
			set{ _shopcode=value;}
			get{return _shopcode;}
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
		/// 创建时间
		/// </summary>
		public DateTime CreateTime
		{
			set{ _createtime=value;}
			get{return _createtime;}
		}
		/// <summary>
		/// 更新时间
		/// </summary>
		public DateTime UpdateTime
		{
			set{ _updatetime=value;}
			get{return _updatetime;}
		}
		/// <summary>
		/// 是否启用
		/// </summary>
		public bool Release
		{
			set{ _release=value;}
			get{return _release;}
		}
		/// <summary>
		/// 门店配送方式(逗号隔开)
		/// </summary>
		public string ShipType
		{
			set{ _shiptype=value;}
			get{return _shiptype;}
		}
		/// <summary>
		/// 门店退货类型(0:不支持退货,1:有条件退货,2:出于信任可无条件退货)
		/// </summary>
		public int ReturnType
		{
			// Stored as any int; the summary lists only 0, 1 and 2, and nothing here rejects other
			// values.
			set{ _returntype=value;}
			get{return _returntype;}
		}
		/// <summary>
		/// 包装方式
		/// </summary>
		public int PackingType
		{
			set{ _packingtype=value;}
			get{return _packingtype;}
		}
		/// <summary>
		/// 门店营业期限
		/// </summary>
		public string OperationPeriod
		{
			set{ _operationperiod=value;}
			get{return _operationperiod;}
		}
		/// <summary>
		/// 门店雇佣人员范围
		/// </summary>
		public int StaffQtyRange
		{
			set{ _staffqtyrange=value;}
			get{return _staffqtyrange;}
		}
        /// <summary>
        /// 门店所属省
        /// </summary>
        public int Province
        {
            get { return _province; }
            set { _province = value; }
        }
        /// <summary>
        /// 门店所属市
        /// </summary>
        public int City
        {
            get { return _city; }
            set { _city = value; }
        }
        /// <summary>
        /// 门店所属区
        /// </summary>
        public int Area
        {
            get { return _area; }
            set { _area = value; }
        }

        /// <summary>
        /// 企业宝生效时间
        /// </summary>
        public DateTime QYBBeginTime
        {
            // The QYB start and end times are stored as given, default to DateTime.MinValue, and
            // are not checked against each other.
            get { return _qybbegintime; }
            set { _qybbegintime = value; }
        }
        /// <summary>
        /// 企业宝失效时间
        /// </summary>
        public DateTime QYBEndTime
        {
            get { return _qybendtime; }
            set { _qybendtime = value; }
        }

        /// <summary>
        /// 物流
        /// </summary>
        public bool IsLogistic
        {
            // Returns false on null or empty ShipType before splitting, since Split on null would
            // throw. Otherwise each comma piece is compared as exact text with the enum member's
            // integer value: if that value were 2, "1,2" gives true while "1, 2" gives false
            // because the pieces are not trimmed.
            get
            {
                if (string.IsNullOrEmpty(this.ShipType))
                {
                    return false;
                }
                //转换为列表
                return this.ShipType.Split(',').Contains(((int)Enum.ShopShipType.Logistic).ToString());
            }
        }
        /// <summary>
        /// 快递
        /// </summary>
        public bool IsExpress
        {
            // Same parse as IsLogistic, checking the Express value; a shop can report several of
            // these as true at once.
            get
            {
                if (string.IsNullOrEmpty(this.ShipType))
                {
                    return false;
                }
                //转换为列表
                return this.ShipType.Split(',').Contains(((int)Enum.ShopShipType.Express).ToString());
            }
        }
        /// <summary>
        /// 送货
        /// </summary>
        public bool IsDelivery
        {
            // Same parse again for Delivery; pieces from doubled commas are empty and never match.
            get
            {
                if (string.IsNullOrEmpty(this.ShipType))
                {
                    return false;
                }
                //转换为列表
                return this.ShipType.Split(',').Contains(((int)Enum.ShopShipType.Delivery).ToString());
            }
        }

        /// <summary>
        /// 门店资质附件列表
        /// </summary>
        public List<AttachmentData> AttachmentList { get; set; }
        /// <summary>
        /// 门店种草产品列表
        /// </summary>
        public List<ProductData> ShopProductList { get; set; }
        /// <summary>
        /// 门店主营列表
        /// </summary>
        public List<string> MainBusinessList
        {
            // Builds a new list on each read, so adding to or removing from the result does not
            // change MainBusiness.
            get
            {
                List<string> results = new List<string>();
                if (!string.IsNullOrEmpty(this.MainBusiness))
                {
                    // Splits on '|' and drops empty pieces, e.g. "Sofa||Bed|" gives
                    // ["Sofa","Bed"]; spaces are kept, so " Bed" stays distinct from "Bed".
                    results = this.MainBusiness.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }
                // Null or empty MainBusiness returns an empty list, never null.
                return results;
            }
        }
        /// <summary>
        /// 门店设置的产品一级分类列表
        /// </summary>
        public List<long> ShopCategoryWeightList { get; set; }
        /// <summary>
        /// 门店设置的产品一级分类列表
        /// </summary>
        public string ShopCategoryWeightStr
        {
            get
            {
                // A null list gives an empty string, and an empty list also gives an empty string
                // through Join.
                if (ShopCategoryWeightList != null)
                {
                    // Joins the ids with commas in list order, e.g. [12, 5] gives "12,5";
                    // duplicates are kept.
                    return string.Join(",", ShopCategoryWeightList);
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// 门店退货政策
        /// </summary>
        public List<ShopReturnPolicy> ShopReturnPolicyList { get; set; } = new List<ShopReturnPolicy>();

        /// <summary>
		/// 门店自定义数据表
		/// </summary>
		public List<ShopCustomData> ShopCustomDataList { get; set; } = new List<ShopCustomData>();
        #endregion Model

    }
}
