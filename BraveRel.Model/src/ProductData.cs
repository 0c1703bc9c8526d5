/*
 * Holds one product record as a serializable container of product state. Apart from validation
 * attributes on Name, MarketPrice and CategoryId, every setter stores its value with no check. A
 * group of read-only properties is recomputed from other members on every read and caches nothing:
 * most ...Str properties render numeric IDs as text; SaleQtyText, SoldPercent and
 * SoldPercentInteger turn quantities into display figures; ClsPresellStart, CustomTypeShow and
 * PresellText produce view strings; IsAllUnits, IsLoadingFee, IsFacorites and ShopAffidataId
 * combine flags or fall back between IDs. Because these read their inputs at get time, the
 * underlying members must be assigned before the derived ones are read. ProductImgList is the only
 * list property that never returns null, and ShareProductData is backed by a public field created
 * with the object.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Web;
using System.Data;
namespace BraveRel.Model
{
    /// <summary>
    /// 商品资料对象
    /// </summary>
    [Serializable]
    public class ProductData
    {
        /// <summary>
        ///商品ID
        /// </summary>
        private long _id;
        /// <summary>
        /// IdStr recomputes its text from Id on every read, so the two never drift apart. Id2 is a
        /// separate string that nothing here derives from or compares with Id, and it stays null
        /// until set.
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 商品ID
        /// </summary>
        public string IdStr { get { return Id.ToString(); } }
        /// <summary>
        /// 商品ID
        /// </summary>
        public string Id2 { get; set; }

        /// <summary>
        ///厂商ID
        /// </summary>
        private Guid _manufacturersid;
        /// <summary>
        /// ManufacturersIdStr renders this Guid with Guid.ToString() on each read, which gives the
        /// hyphenated 36-character D format.
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        /// <summary>
        /// 厂商ID
        /// </summary>
        public string ManufacturersIdStr { get { return ManufacturersId.ToString(); } }

        /// <summary>
        ///门店编码
        /// </summary>
        private string _affiliationid;
        /// <summary>
        /// Stored as free text. The class neither trims nor checks the code, and a null value is
        /// kept as null.
        /// </summary>
        public string AffiliationId
        {
            get { return _affiliationid; }
            set { _affiliationid = value; }
        }


        /// <summary>
        ///商品编号
        /// </summary>
        private string _productcode;
        public string ProductCode
        {
            get { return _productcode; }
            set { _productcode = value; }
        }

        /// <summary>
        ///商品条形码
        /// </summary>
        private string _barcode;
        /// <summary>
        /// Kept as a string rather than a number, so leading zeros in a barcode are preserved and
        /// no numeric parsing happens here.
        /// </summary>
        public string Barcode
        {
            get { return _barcode; }
            set { _barcode = value; }
        }

        /// <summary>
        ///市场价（合作的标价）
        /// </summary>
        private decimal _marketprice;
        /// <summary>
        /// The DecimalValidation attribute is metadata only. Assigning MarketPrice runs no check,
        /// and its rule applies only when a validation pass inspects this property's attributes.
        /// </summary>
        [BraveRel.Validate.DecimalValidation]
        public decimal MarketPrice
        {
            get { return _marketprice; }
            set { _marketprice = value; }
        }

        /// <summary>
        ///成本价（合作采购单价）
        /// </summary>
        private decimal _costprice;
        /// <summary>
        /// Unlike MarketPrice it carries no validation attribute, so attribute-based validation
        /// accepts any decimal here, including zero and negative values.
        /// </summary>
        public decimal CostPrice
        {
            get { return _costprice; }
            set { _costprice = value; }
        }

        /// <summary>
        ///商品上架-抢购上架（false-下架/true-上架）
        /// </summary>
        private bool _isputaway;
        /// <summary>
        /// Nothing in this class reads or sets it, and it starts false. It has no link to Release
        /// or to the presale flags.
        /// </summary>
        public bool IsPutaway
        {
            get { return _isputaway; }
            set { _isputaway = value; }
        }

        /// <summary>
        ///商品名称
        /// </summary>
        private string _name;
        /// <summary>
        /// Under DataAnnotations, Required rejects null, empty and whitespace-only strings by
        /// default, and StringLength(200) rejects 201 or more characters. Both checks fire only
        /// during a validation pass, never in this setter.
        /// </summary>
        [Required(ErrorMessage = "商品名称不能为空")]
        [StringLength(200, ErrorMessage = "名称过长")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        ///型号
        /// </summary>
        private string _modelnum;
        public string ModelNum
        {
            get { return _modelnum; }
            set { _modelnum = value; }
        }

        /// <summary>
        ///商品类别ID
        /// </summary>
        private long _categoryid;
        /// <summary>
        /// Which values LongValidation accepts is set by that attribute's own code. Its error
        /// message asks the user to choose a product category, and it is checked only during
        /// validation, not on assignment.
        /// </summary>
        [BraveRel.Validate.LongValidation(ErrorMessage = "请选择商品类别")]
        public long CategoryId
        {
            get { return _categoryid; }
            set { _categoryid = value; }
        }
        /// <summary>
        ///商品类别ID
        /// </summary>
        public string CategoryIdStr { get { return CategoryId.ToString(); } }

        /// <summary>
        ///商品单位ID
        /// </summary>
        private long _unitid;
        /// <summary>
        /// This is the base sale unit, while Unit1Id and Unit2Id name auxiliary units. Each of the
        /// three has a matching ...IdStr property that is recomputed from the long on every read.
        /// </summary>
        public long UnitId
        {
            get { return _unitid; }
            set { _unitid = value; }
        }
        /// <summary>
        ///商品单位ID
        /// </summary>
        public string UnitIdStr { get { return UnitId.ToString(); } }

        /// <summary>
        ///商品品牌ID
        /// </summary>
        private long _brandid;
        public long BrandId
        {
            get { return _brandid; }
            set { _brandid = value; }
        }

        /// <summary>
        ///商品品牌ID
        /// </summary>
        public string BrandIdStr { get { return BrandId.ToString(); } }

        /// <summary>
        ///商品标签ID
        /// </summary>
        private long _labelid;
        public long LabelId
        {
            get { return _labelid; }
            set { _labelid = value; }
        }

        /// <summary>
        ///商品标签ID
        /// </summary>
        public string LabelIdStr { get { return LabelId.ToString(); } }
        /// <summary>
        ///商品关键词
        /// </summary>
        private string _keyword;
        public string Keyword
        {
            get { return _keyword; }
            set { _keyword = value; }
        }

        /// <summary>
        ///商品排列序号（用于分类产品的查询排序）
        /// </summary>
        private int _orderindex;
        /// <summary>
        /// The class itself never sorts on this value. As a plain int it allows ties and negative
        /// values, and it starts at 0.
        /// </summary>
        public int OrderIndex
        {
            get { return _orderindex; }
            set { _orderindex = value; }
        }

        /// <summary>
        ///商品描述
        /// </summary>
        private string _description;
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        ///创建时间
        /// </summary>
        private DateTime _createtime;
        /// <summary>
        /// Left at DateTime.MinValue when never assigned, because DateTime is a value type. The
        /// same holds for AuditTime, SupplyPutawayDownTime and the presale dates.
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        /// <summary>
        ///发布/下架（false-下架/true-发布）
        /// </summary>
        private bool _release;
        /// <summary>
        /// Release and IsPutaway are two separate booleans, and no code here keeps them consistent
        /// with each other.
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

        /// <summary>
        ///是否商城首页显示商品（false-首页不显示/true-首页显示）
        /// </summary>
        private bool _ishomeshow;
        public bool IsHomeShow
        {
            get { return _ishomeshow; }
            set { _ishomeshow = value; }
        }

        /// <summary>
        ///商城首页商品排列序号
        /// </summary>
        private int _homeorderindex;
        public int HomeOrderIndex
        {
            get { return _homeorderindex; }
            set { _homeorderindex = value; }
        }

        /// <summary>
        ///商品图片名称
        /// </summary>
        private string _imgname;
        /// <summary>
        /// Holds only the stored image name. ImgNameUrl and ProductImgUrl further down are
        /// independent strings and are not built from it here.
        /// </summary>
        public string ImgName
        {
            get { return _imgname; }
            set { _imgname = value; }
        }

        /// <summary>
        ///商品图片微信媒体文件标识
        /// </summary>
        private string _imghash;
        public string ImgHash
        {
            get { return _imghash; }
            set { _imghash = value; }
        }

        /// <summary>
        ///是否按单位售卖（false-否/true-是）
        /// </summary>
        private bool _isunit;
        /// <summary>
        /// One of three sale-unit switches: IsUnit, IsUnit1 and IsUnit2. IsAllUnits is true when
        /// any of them is true.
        /// </summary>
        public bool IsUnit
        {
            get { return _isunit; }
            set { _isunit = value; }
        }

        /// <summary>
        ///是否按辅单位1售卖
        /// </summary>
        private bool _isunit1;
        public bool IsUnit1
        {
            get { return _isunit1; }
            set { _isunit1 = value; }
        }

        /// <summary>
        ///辅单位ID1
        /// </summary>
        private long _unit1id;
        /// <summary>
        /// Pairs with Conversion1 to describe the first auxiliary unit. This class stores the rate
        /// but never multiplies any quantity by it.
        /// </summary>
        public long Unit1Id
        {
            get { return _unit1id; }
            set { _unit1id = value; }
        }

        /// <summary>
        ///辅单位ID1
        /// </summary>
        public string Unit1IdStr { get { return Unit1Id.ToString(); } }

        /// <summary>
        ///换算率1
        /// </summary>
        private decimal _conversion1;
        public decimal Conversion1
        {
            get { return _conversion1; }
            set { _conversion1 = value; }
        }
        /// <summary>
        ///是否按辅单位2售卖
        /// </summary>
        private bool _isunit2;
        public bool IsUnit2
        {
            get { return _isunit2; }
            set { _isunit2 = value; }
        }

        /// <summary>
        ///辅单位ID2
        /// </summary>
        private long _unit2id;
        /// <summary>
        /// Describes the second auxiliary unit and pairs with Conversion2 and IsUnit2 in the same
        /// way as the first.
        /// </summary>
        public long Unit2Id
        {
            get { return _unit2id; }
            set { _unit2id = value; }
        }

        /// <summary>
        ///辅单位ID2
        /// </summary>
        public string Unit2IdStr { get { return Unit2Id.ToString(); } }
        /// <summary>
        ///换算率2
        /// </summary>
        private decimal _conversion2;
        public decimal Conversion2
        {
            get { return _conversion2; }
            set { _conversion2 = value; }
        }

        /// <summary>
        /// 包装类型ID
        /// </summary>
        private long _packingid;
        /// <summary>
        /// PackingIdStr mirrors this value as text on every read, like the other computed ...IdStr
        /// properties.
        /// </summary>
        public long PackingId
        {
            get { return _packingid; }
            set { _packingid = value; }
        }
        /// <summary>
        /// 包装类型ID
        /// </summary>
        public string PackingIdStr { get { return PackingId.ToString(); } }
        /// <summary>
        ///重量
        /// </summary>
        private decimal _weight;
        /// <summary>
        /// The class only stores this decimal and gives it no unit. Nothing here connects it to
        /// LoadingFee2.
        /// </summary>
        public decimal Weight
        {
            get { return _weight; }
            set { _weight = value; }
        }

        /// <summary>
        ///是否允许超出门店商品可销售数量（false-不允许/true-允许）
        /// </summary>
        private bool _issurpasssale;
        public bool IsSurpassSale
        {
            get { return _issurpasssale; }
            set { _issurpasssale = value; }
        }

        /// <summary>
        ///是否自动下架（false-不自动下架/true-自动下架）
        /// </summary>
        private bool _isautosoldout;
        public bool IsAutoSoldout
        {
            get { return _isautosoldout; }
            set { _isautosoldout = value; }
        }

        /// <summary>
        ///是否商品匹配(false-不匹配/true-匹配)
        /// </summary>
        private bool _ismatch;
        public bool IsMatch
        {
            get { return _ismatch; }
            set { _ismatch = value; }
        }

        /// <summary>
        ///是否预售：0 现货 1 预购 2 现购（false-现货/true-预购）
        /// </summary>
        private bool _issalespresell;
        /// <summary>
        /// ClsPresellStart and PresellText read this flag first. While it is false they return
        /// "hidden" and an empty string, whatever PresellState holds.
        /// </summary>
        public bool IsSalesPresell
        {
            get { return _issalespresell; }
            set { _issalespresell = value; }
        }

        /// <summary>
        ///商品附加属性模板ID
        /// </summary>
        private long _attributiontemplateid;
        public long AttributionTemplateId
        {
            get { return _attributiontemplateid; }
            set { _attributiontemplateid = value; }
        }

        /// <summary>
        ///商品附加属性模板ID
        /// </summary>
        public string AttributionTemplateIdStr { get { return AttributionTemplateId.ToString(); } }

        /// <summary>
        ///附加关键词2
        /// </summary>
        private string _keyword2;
        public string Keyword2
        {
            get { return _keyword2; }
            set { _keyword2 = value; }
        }

        /// <summary>
        ///客户ID
        /// </summary>
        private Guid _customerid;
        /// <summary>
        /// Distinct from ProductCustomerId and PointCustomerId. The three Guids are stored
        /// separately and none is derived from another here.
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }

        /// <summary>
        ///商品多类别
        /// </summary>
        private string _multiplecategoryid;
        /// <summary>
        /// Kept as one string, and the class does not split or parse any category list it may
        /// contain.
        /// </summary>
        public string MultipleCategoryId
        {
            get { return _multiplecategoryid; }
            set { _multiplecategoryid = value; }
        }

        /// <summary>
        ///商品审批状态：0默认1未审核2审核通过3审核拒绝
        /// </summary>
        private int _AuditState;
        /// <summary>
        /// Accepts any int. The codes named in the summary are a convention only, because no enum
        /// or range check guards the setter.
        /// </summary>
        public int AuditState
        {
            get { return _AuditState; }
            set { _AuditState = value; }
        }

        /// <summary>
        ///商品审批人
        /// </summary>
        private string _Auditor;
        public string Auditor
        {
            get { return _Auditor; }
            set { _Auditor = value; }
        }

        /// <summary>
        ///审批时间
        /// </summary>
        private DateTime _AuditTime;
        public DateTime AuditTime
        {
            get { return _AuditTime; }
            set { _AuditTime = value; }
        }

        /// <summary>
        ///审批备注
        /// </summary>
        private string _AuditRemark;
        public string AuditRemark
        {
            get { return _AuditRemark; }
            set { _AuditRemark = value; }
        }

        /// <summary>
        ///供应商ID
        /// </summary>
        private Guid _supplierid;
        /// <summary>
        /// When this is Guid.Empty, ShopAffidataId falls back to ProductCustomerId. Any other value
        /// is returned by ShopAffidataId as is.
        /// </summary>
        public Guid SupplierId
        {
            get { return _supplierid; }
            set { _supplierid = value; }
        }

        /// <summary>
        ///出售额外商品类型，1为可减少可用积分的商品
        /// </summary>
        private int _customtype;
        /// <summary>
        /// A plain int. The nested CustomProduct enum at the end names the value 1 as Allow, so
        /// comparing the two needs a cast such as (int)CustomProduct.Allow.
        /// </summary>
        public int CustomType
        {
            get { return _customtype; }
            set { _customtype = value; }
        }

        /// <summary>
        ///是否积分商品
        /// </summary>
        private bool _ispointproduct;
        public bool IsPointProduct
        {
            get { return _ispointproduct; }
            set { _ispointproduct = value; }
        }

        /// <summary>
        ///积分：标签Id (逗号分割)
        /// </summary>
        private string _pointlabelid;
        /// <summary>
        /// Stored as the raw comma-separated text. This class does not split or trim the IDs.
        /// </summary>
        public string PointLabelId
        {
            get { return _pointlabelid; }
            set { _pointlabelid = value; }
        }
        /// <summary>
        ///商品兑换分值
        /// </summary>
        private int _pointvalue;
        /// <summary>
        /// PointValue and PointStockQty are plain ints with no lower bound, so a negative stock
        /// count is stored unchanged.
        /// </summary>
        public int PointValue
        {
            get { return _pointvalue; }
            set { _pointvalue = value; }
        }

        /// <summary>
        ///商品积分库存
        /// </summary>
        private int _pointstockqty;
        public int PointStockQty
        {
            get { return _pointstockqty; }
            set { _pointstockqty = value; }
        }

        /// <summary>
        ///积分：代理商
        /// </summary>
        private bool _ispointagency;
        /// <summary>
        /// IsPointAgency is the only one of the four point-audience flags that PointCustomerRange
        /// does not read, so it adds nothing to that text.
        /// </summary>
        public bool IsPointAgency
        {
            get { return _ispointagency; }
            set { _ispointagency = value; }
        }

        /// <summary>
        ///积分：合作
        /// </summary>
        private bool _ispointnormal;
        /// <summary>
        /// Read by PointCustomerRange, which emits this flag's label first when it is true.
        /// </summary>
        public bool IsPointNormal
        {
            get { return _ispointnormal; }
            set { _ispointnormal = value; }
        }

        /// <summary>
        ///积分：注册
        /// </summary>
        private bool _ispointregister;
        public bool IsPointRegister
        {
            get { return _ispointregister; }
            set { _ispointregister = value; }
        }

        /// <summary>
        ///积分：分销
        /// </summary>
        private bool _ispointdistribution;
        public bool IsPointDistribution
        {
            get { return _ispointdistribution; }
            set { _ispointdistribution = value; }
        }

        /// <summary>
        ///商品兑换的客户Id
        /// </summary>
        private Guid _pointcustomerid;
        public Guid PointCustomerId
        {
            get { return _pointcustomerid; }
            set { _pointcustomerid = value; }
        }

        /// <summary>
        ///装卸费2(按数量)
        /// </summary>
        private decimal _loadingfee;
        /// <summary>
        /// LoadingFee, LoadingFee1 and LoadingFee2 feed IsLoadingFee, which is true when any of
        /// them is strictly above zero, and LoadingFee0 is not part of that test. For example, fees
        /// of 0, 0 and 1.5 give true, while fees that are all zero or negative give false.
        /// </summary>
        public decimal LoadingFee
        {
            get { return _loadingfee; }
            set { _loadingfee = value; }
        }

        /// <summary>
        ///装卸费1(按数量)
        /// </summary>
        private decimal _loadingfee1;
        public decimal LoadingFee1
        {
            get { return _loadingfee1; }
            set { _loadingfee1 = value; }
        }

        /// <summary>
        ///装卸费2（按重量）
        /// </summary>
        private decimal _loadingfee2;
        public decimal LoadingFee2
        {
            get { return _loadingfee2; }
            set { _loadingfee2 = value; }
        }

        /// <summary>
        ///是否授权代发
        /// </summary>
        private bool _istodropship;
        public bool IsToDropship
        {
            get { return _istodropship; }
            set { _istodropship = value; }
        }

        /// <summary>
        ///是否铺货下架
        /// </summary>
        private bool _isfromsupply;
        public bool IsFromSupply
        {
            get { return _isfromsupply; }
            set { _isfromsupply = value; }
        }


        /// <summary>
        ///上架是否允许下架权限
        /// </summary>
        private bool _issupplyputawaydown;
        public bool IsSupplyPutawayDown
        {
            get { return _issupplyputawaydown; }
            set { _issupplyputawaydown = value; }
        }

        /// <summary>
        ///担保类型：0无担保，1质量担保，2商家自选担保（包10天退换货、30天无忧退货）
        /// </summary>
        private bool _iswarranty;
        /// <summary>
        /// IsWarranty and WarrantyType are stored independently, and the class does not clear
        /// WarrantyType when IsWarranty is false.
        /// </summary>
        public bool IsWarranty
        {
            get { return _iswarranty; }
            set { _iswarranty = value; }
        }

        /// <summary>
        ///担保类型：1质量担保；2商家自选担保（包10天退换货；30天无忧退货）
        /// </summary>
        private int _warrantytype;
        public int WarrantyType
        {
            get { return _warrantytype; }
            set { _warrantytype = value; }
        }

        /// <summary>
        ///质保时长（单位天）
        /// </summary>
        private decimal _warrantytime;
        /// <summary>
        /// WarrantyTime, SpotTime and LeadTime are decimals, so fractional day counts are kept
        /// exactly as given.
        /// </summary>
        public decimal WarrantyTime
        {
            get { return _warrantytime; }
            set { _warrantytime = value; }
        }

        /// <summary>
        ///是否现货
        /// </summary>
        private bool _isspot;
        public bool IsSpot
        {
            get { return _isspot; }
            set { _isspot = value; }
        }

        /// <summary>
        ///现货时长（单位天）
        /// </summary>
        private decimal _spottime;
        public decimal SpotTime
        {
            get { return _spottime; }
            set { _spottime = value; }
        }

        /// <summary>
        ///是否保质期商品
        /// </summary>
        private bool _islead;
        public bool IsLead
        {
            get { return _islead; }
            set { _islead = value; }
        }

        /// <summary>
        ///保质期（单位天）
        /// </summary>
        private decimal _leadtime;
        public decimal LeadTime
        {
            get { return _leadtime; }
            set { _leadtime = value; }
        }

        /// <summary>
        ///全景图地址
        /// </summary>
        private string _vrurl;
        public string VRUrl
        {
            get { return _vrurl; }
            set { _vrurl = value; }
        }

        /// <summary>
        ///上架允许下架标记
        /// </summary>
        private bool _supplyputawaydownflag;
        /// <summary>
        /// This flag, its time and its read marker are three separate values, and setting one does
        /// not update the others.
        /// </summary>
        public bool SupplyPutawayDownFlag
        {
            get { return _supplyputawaydownflag; }
            set { _supplyputawaydownflag = value; }
        }

        /// <summary>
        ///上架允许下架时间
        /// </summary>
        private DateTime _supplyputawaydowntime;
        public DateTime SupplyPutawayDownTime
        {
            get { return _supplyputawaydowntime; }
            set { _supplyputawaydowntime = value; }
        }

        /// <summary>
        ///上架允许下架消息是否已读
        /// </summary>
        private bool _supplyputawaydownisread;
        public bool SupplyPutawayDownIsRead
        {
            get { return _supplyputawaydownisread; }
            set { _supplyputawaydownisread = value; }
        }


        /// <summary>
        ///门店商品类别ID（自定义分类）
        /// </summary>
        private string _shopcategoryid;
        /// <summary>
        /// A free-text shop category reference, kept separate from CategoryId and
        /// MultipleCategoryId.
        /// </summary>
        public string ShopCategoryId
        {
            get { return _shopcategoryid; }
            set { _shopcategoryid = value; }
        }

        /// <summary>
        ///商品佣金比例（%）
        /// </summary>
        private decimal _commissionpercent;
        /// <summary>
        /// CommissionPercent and CommissionAmount are both stored, and the class computes neither
        /// from the other. The CommissionType fields below signal which one applies.
        /// </summary>
        public decimal CommissionPercent
        {
            get { return _commissionpercent; }
            set { _commissionpercent = value; }
        }

        /// <summary>
        ///商品佣金
        /// </summary>
        private decimal _commissionamount;
        public decimal CommissionAmount
        {
            get { return _commissionamount; }
            set { _commissionamount = value; }
        }

        /// <summary>
        ///本门店已交付总数量
        /// </summary>
        private decimal _deliversaleqty;
        /// <summary>
        /// SaleQtyText adds this to DeliverVirtualSaleQty to produce the displayed sales figure.
        /// </summary>
        public decimal DeliverSaleQty
        {
            get { return _deliversaleqty; }
            set { _deliversaleqty = value; }
        }

        /// <summary>
        ///本门店已交付生效库存数（按单位数量）
        /// </summary>
        private decimal _deliverstockqty;
        public decimal DeliverStockQty
        {
            get { return _deliverstockqty; }
            set { _deliverstockqty = value; }
        }

        /// <summary>
        ///本门店已交付商品虚拟已销售数量（按单位数量）
        /// </summary>
        private decimal _delivervirtualsaleqty;
        /// <summary>
        /// Added to DeliverSaleQty in SaleQtyText, so a virtual count raises the shown total. A
        /// negative value can lower it, but never below the zero floor applied there.
        /// </summary>
        public decimal DeliverVirtualSaleQty
        {
            get { return _delivervirtualsaleqty; }
            set { _delivervirtualsaleqty = value; }
        }

        /// <summary>
        ///本门店已交付商品安全库存数（按单位数量）
        /// </summary>
        private decimal _deliversafeqty;
        public decimal DeliverSafeQty
        {
            get { return _deliversafeqty; }
            set { _deliversafeqty = value; }
        }

        /// <summary>
        ///标价计算类型： 0 系统上次设定的成本加成， 1 系统上次设定的利润加价， 2 手动设置，如果选择了2，则只允许删除供应商产品时对其产生影响
        /// </summary>
        private int _marketpricecaltype;
        /// <summary>
        /// Any int is accepted, and the three modes in the summary are not enforced. This class
        /// derives no price from PriceProfit or PriceMultiple.
        /// </summary>
        public int MarketPriceCalType
        {
            get { return _marketpricecaltype; }
            set { _marketpricecaltype = value; }
        }
        /// <summary>
        ///商品利润加价（标价-供应价）
        /// </summary>
        private decimal _priceprofit;
        public decimal PriceProfit
        {
            get { return _priceprofit; }
            set { _priceprofit = value; }
        }

        /// <summary>
        ///商品HighLightProducts加成倍数（标价=供应价 * 倍数）
        /// </summary>
        private decimal _pricemultiple;
        public decimal PriceMultiple
        {
            get { return _pricemultiple; }
            set { _pricemultiple = value; }
        }

        /// <summary>
        /// ProductId is a separate key from Id, and ProductIdStr below follows ProductId, not Id.
        /// </summary>
        public long ProductId { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        public string ProductIdStr { get { return ProductId.ToString(); } }

        /// <summary>
        /// 是否更新产品图片
        /// </summary>
        public bool IsUpdatePic { get; set; }
        /// <summary>
        /// 是否不显示供应价
        /// </summary>
        public bool IsShowMarkPrice { get; set; }


        /// <summary>
        /// 客户的有效价格名称
        /// </summary>
        public string PriceName { get; set; }

        /// <summary>
        /// 产品排序
        /// </summary>
        public string SaveName { get; set; }

        /// <summary>
        /// 产品排序 匹配情况下
        /// </summary>
        public string SaveNameMatch { get; set; }


        /// <summary>
        /// The name fields from here on are display text kept beside their numeric IDs. Nothing
        /// updates a name when its ID changes.
        /// </summary>
        private string unitName;
        /// <summary>
        ///商品单位名称
        /// </summary>
        public string UnitName
        {
            get { return unitName; }
            set { unitName = value; }
        }
        private string labelName;
        /// <summary>
        ///商品标签名称
        /// </summary>
        public string LabelName
        {
            get { return labelName; }
            set { labelName = value; }
        }

        private string brandName;
        /// <summary>
        /// 商品品牌名称
        /// </summary>
        public string BrandName
        {
            get { return brandName; }
            set { brandName = value; }
        }

        /// <summary>
        /// A string, unlike the long BrandId, and it is not derived from BrandId.
        /// </summary>
        private string brandItemId;
        /// <summary>
        /// 商品品牌ID
        /// </summary>
        public string BrandItemId
        {
            get { return brandItemId; }
            set { brandItemId = value; }
        }
        private string _promotionName;
        public string PromotionName
        {
            get { return _promotionName; }
            set { _promotionName = value; }
        }

        /// <summary>
        /// The class never reads this count, and it is independent of the length of any list on
        /// this object.
        /// </summary>
        private int recordCount;
        public int RecordCount
        {
            get { return recordCount; }
            set { recordCount = value; }
        }


        /// <summary>
        /// This list and the others below start as null. ProductImgList is the exception, because
        /// its getter substitutes an empty list.
        /// </summary>
        private List<ProductCustomItemData> productCustomerItemDataList;
        public List<ProductCustomItemData> ProductCustomerItemDataList
        {
            get { return productCustomerItemDataList; }
            set { productCustomerItemDataList = value; }
        }

        private List<UnitData> _productUnitDataList;
        public List<UnitData> ProductUnitDataList
        {
            get { return _productUnitDataList; }
            set { _productUnitDataList = value; }
        }

        /// <summary>
        /// 产品标签
        /// </summary>
        private string productLabel;

        public string ProductLabel
        {
            get { return productLabel; }
            set { productLabel = value; }
        }


        private decimal _specCount;
        /// <summary>
        /// 商品规格总数量
        /// </summary>
        public decimal SpecCount
        {
            get { return _specCount; }
            set { _specCount = value; }
        }

        /// <summary>
        /// 规格与价格描述列表
        /// </summary>
        private string speValue;

        public string SpeValue
        {
            get { return speValue; }
            set { speValue = value; }
        }

        /// <summary>
        /// 产品购物车数量
        /// </summary>
        public decimal CartCount { get; set; }

        /// <summary>
        /// 是否不符合标准数量，购物车里如果大于库存的接齐显示红色
        /// </summary>
        public bool IsCkSurpass { get; set; }

        /// <summary>
        /// 规格NameList
        /// </summary>
        private List<object> specNameList;

        /// <summary>
        /// Typed as List&lt;object&gt;, so readers must cast each element. The same applies to
        /// ProductSpecdateList and ProductSpecValueList.
        /// </summary>
        public List<object> SpecNameList
        {
            get { return specNameList; }
            set { specNameList = value; }
        }

        /// <summary>
        /// 产品详细信息列表
        /// </summary>
        private List<object> productSpecdateList;

        public List<object> ProductSpecdateList
        {
            get { return productSpecdateList; }
            set { productSpecdateList = value; }
        }

        /// <summary>
        /// 规格数据列表
        /// </summary>
        private List<object> productSpecValueList;

        public List<object> ProductSpecValueList
        {
            get { return productSpecValueList; }
            set { productSpecValueList = value; }
        }

        /// <summary>
        /// 类别名称
        /// </summary>
        private string categoryName;

        public string CategoryName
        {
            get { return categoryName; }
            set { categoryName = value; }
        }

        /// <summary>
        /// 商品售卖数量名(销量)
        /// </summary>
        public string SaleQtyText
        {
            get
            {
                var saleQtyTxt = "";
                // The real and virtual delivered quantities are summed afresh on every read.
                // ProductSalesCount is a separate stored value and is not used here.
                var total = DeliverSaleQty + DeliverVirtualSaleQty;
                // Clamps a negative sum to zero, so the text never shows a minus sign. For
                // example, -3 plus 0 gives "0".
                if (total < 0) total = 0;

                // At 10,000 and above, the count is divided by 10,000, printed as a whole number
                // and given the 万+ suffix. For example, 12,845 gives 1万+ and 17,000 gives 2万+,
                // while 9,999.6 stays below the threshold and prints 10000.
                if (total >= 10000) saleQtyTxt = string.Format("{0:0}万+", total / 10000);
                else saleQtyTxt = string.Format("{0:0}", total);
                return saleQtyTxt;

            }
        }

        /// <summary>
        /// Explicitly false, which is also the bool default. AffidataIsAllowPriceName is a separate
        /// flag and is not combined with this one here.
        /// </summary>
        private bool _isAllowPriceName = false;

        public bool IsAllowPriceName
        {
            get
            {
                return _isAllowPriceName;
            }
            set
            {
                _isAllowPriceName = value;
            }
        }

        public bool AffidataIsAllowPriceName { get; set; }

        //货龄
        private string _cargoPeriodContent;
        /// <summary>
        /// CargoPeriodContent and StockCargoPeriodContent are separate texts, and neither is
        /// derived from the other.
        /// </summary>
        public string CargoPeriodContent
        {
            get { return _cargoPeriodContent; }
            set { _cargoPeriodContent = value; }
        }

        public string ActivityId { get; set; }

        private string _stockCargoPeriodContent;
        public string StockCargoPeriodContent
        {
            get { return _stockCargoPeriodContent; }
            set { _stockCargoPeriodContent = value; }
        }


        /// <summary>
        /// 产品图片列表
        /// </summary>
        private List<AttachmentData> productImgList;
        public List<AttachmentData> ProductImgList
        {
            // Never returns null. When the backing field is null, each read creates a new empty
            // list that is not stored, so items added to it are lost: on a fresh object,
            // ProductImgList.Add(img) leaves the field null. Assign a list through the setter
            // before adding.
            get { return productImgList ?? new List<AttachmentData>(); }
            set { productImgList = value; }
        }

        /// <summary>
        ///商品优惠
        /// </summary>
        private PromotionRuleAndContent _promotionContent;
        public PromotionRuleAndContent PromotionContent
        {
            get { return _promotionContent; }
            set { _promotionContent = value; }
        }


        /// <summary>
        /// 产品详细介绍图片列表
        /// </summary>
        private List<AttachmentData> productDesImgList;

        public List<AttachmentData> ProductDesImgList
        {
            // Unlike ProductImgList, this getter returns null when unset, so callers need a null
            // check.
            get { return productDesImgList; }
            set { productDesImgList = value; }
        }

        private Guid _roomid;
        public Guid RoomId
        {
            get { return _roomid; }
            set { _roomid = value; }
        }

        private decimal _inventoryCount;
        /// <summary>
        /// InventoryCount with OldInventoryCount, and StockQty with OldStockQty, are stored as
        /// pairs. No difference between the old and new values is computed here.
        /// </summary>
        public decimal InventoryCount
        {
            get { return _inventoryCount; }
            set { _inventoryCount = value; }
        }
        private decimal _oldinventoryCount;
        public decimal OldInventoryCount
        {
            get { return _oldinventoryCount; }
            set { _oldinventoryCount = value; }
        }
        private string _inventoryContent;
        public string InventoryContent
        {
            get { return _inventoryContent; }
            set { _inventoryContent = value; }
        }
        private decimal _stockQty;
        public decimal StockQty
        {
            get { return _stockQty; }
            set { _stockQty = value; }
        }
        private decimal _oldstockQty;
        public decimal OldStockQty
        {
            get { return _oldstockQty; }
            set { _oldstockQty = value; }
        }
        private string _stockContent;
        public string StockContent
        {
            get { return _stockContent; }
            set { _stockContent = value; }
        }
        private decimal _count;
        /// <summary>
        /// 该产品包含抢购产品 按包数
        /// </summary> 
        public decimal Count
        {
            get { return _count; }
            set { _count = value; }
        }
        private decimal _unitcount;
        /// <summary>
        /// 该产品包含抢购产品 按数量
        /// </summary>   
        public decimal UnitCount
        {
            get { return _unitcount; }
            set { _unitcount = value; }
        }

        /// <summary>
        /// Explicitly 0, which equals the int default, and the class gives no meaning to other
        /// values.
        /// </summary>
        private int _state = 0;
        /// <summary>
        /// 检验状态
        /// </summary>
        public int State
        {
            get { return _state; }
            set { _state = value; }
        }


        /// <summary>
        /// Plain auto-properties. Any relation between them, such as MinOrderCount not exceeding
        /// MaxOrderCount, has to be kept by the code that assigns them.
        /// </summary>
        public decimal MinOrderCount { get; set; }

        public decimal MaxOrderCount { get; set; }

        public bool IsOrder { get; set; }

        /// <summary>
        /// OrderPrice and its Old, Cus, Update and New variants are five independent decimals, and
        /// this class computes none of them from another.
        /// </summary>
        public decimal OrderPrice { get; set; }

        public decimal OldOrderPrice { get; set; }

        public decimal CusOrderPrice { get; set; }

        public decimal UpdateOrderPrice { get; set; }

        public decimal NewOrderPrice { get; set; }

        private PromotionData _promotion;

        public PromotionData Promotion
        {
            get { return _promotion; }
            set { _promotion = value; }
        }

        private List<PromotionRuleData> _promotionList;

        public List<PromotionRuleData> PromotionList
        {
            get { return _promotionList; }
            set { _promotionList = value; }
        }

        /// <summary>
        /// 单位的名称
        /// </summary>
        public string Unit1Name { get; set; }
        /// <summary>
        /// 单位2的名称
        /// </summary>
        public string Unit2Name { get; set; }

        /// <summary>
        /// True when at least one of the three sale-unit flags is set. For example, IsUnit false,
        /// IsUnit1 true and IsUnit2 false gives true, while all three false gives false.
        /// </summary>
        public bool IsAllUnits { get { return IsUnit || IsUnit1 || IsUnit2; } }

        private bool _isUpdatePrice;
        /// <summary>
        /// 是否修改订货单的价格
        /// </summary>
        public bool IsUpdatePrice
        {
            get { return _isUpdatePrice; }
            set { _isUpdatePrice = value; }
        }

        /// <summary>
        /// 上级产品
        /// </summary>
        private List<View_ProductLevelMid> _productLevel_mid;
        public List<View_ProductLevelMid> ProductLevel_mid
        {
            get { return _productLevel_mid; }
            set { _productLevel_mid = value; }
        }

        /// <summary>
        /// A public field created with the object and also exposed through the ShareProductData
        /// property. Both refer to the same storage, so replacing the reference through either one
        /// is seen by the other.
        /// </summary>
        public ShareProductData _shareProductData = new ShareProductData();

        /// <summary>
        /// 爆单出库的出库Id
        /// </summary>
        private long _OutPutId;
        public long OutPutId
        {
            get { return _OutPutId; }
            set { _OutPutId = value; }
        }

        #region 销售单商品临时数量表中涉及的字段

        /// <summary>
        ///销售单Id long型
        /// </summary>
        private long _orderId;
        /// <summary>
        /// The fields in this region describe one line of a sales order. The class does not check
        /// them against each other, for example RetiredCount against OutputCount.
        /// </summary>
        public long OrderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }

        /// <summary>
        ///销售单号
        /// </summary>
        private string _OrderNo;
        public string OrderNo
        {
            get { return _OrderNo; }
            set { _OrderNo = value; }
        }

        /// <summary>
        /// 库存的基本单位
        /// </summary>
        private decimal _OutputCount;
        public decimal OutputCount
        {
            get { return _OutputCount; }
            set { _OutputCount = value; }
        }

        /// <summary>
        ///仓库ID
        /// </summary>
        private Guid _StockRoomId;
        public Guid StockRoomId
        {
            get { return _StockRoomId; }
            set { _StockRoomId = value; }
        }

        /// <summary>
        /// 该产品已经退货的数量，基本单位
        /// </summary>
        private decimal _RetiredCount;
        public decimal RetiredCount
        {
            get { return _RetiredCount; }
            set { _RetiredCount = value; }
        }

        /// <summary>
        /// 该产品是否是赠品
        /// </summary>
        private bool _IsGift;
        public bool IsGift
        {
            get { return _IsGift; }
            set { _IsGift = value; }
        }


        /// <summary>
        /// 支付状态 0 未支付 1 定金待支付 2 定金已支付 3 尾款已支付 4 期货待补货
        /// </summary>
        private int _PaymentState;
        /// <summary>
        /// Any int is accepted, and the five states in the summary are not enforced here.
        /// </summary>
        public int PaymentState
        {
            get { return _PaymentState; }
            set { _PaymentState = value; }
        }


        #endregion

        /// <summary>
        /// Wraps the public _shareProductData field, so reads and writes here go straight to that
        /// field.
        /// </summary>
        public ShareProductData ShareProductData
        {
            get
            {
                return _shareProductData;
            }
            set
            {
                // A null value is stored as is, and the public field then reads null too.
                _shareProductData = value;
            }
        }

        private string _specsName;
        public string SpecsName
        {
            get { return _specsName; }
            set { _specsName = value; }
        }

        private string _priceLableName;
        public string PriceLableName
        {
            get { return _priceLableName; }
            set { _priceLableName = value; }
        }




        /// <summary>
        ///基本单价
        /// </summary>
        private decimal _conversion;
        public decimal Conversion
        {
            get { return _conversion; }
            set { _conversion = value; }
        }


        #region 预售信息
        /// <summary>
        /// 预售Id
        /// </summary>
        public long SalesPresellId { get; set; }

        /// <summary>
        /// Unlike the computed ...Str properties, this one is settable and is not built from
        /// SalesPresellId, so the two can differ.
        /// </summary>
        public string SalesPresellIdStr { get; set; }
        /// <summary>
        /// 预售Id
        /// </summary>
        private long _PresellId;
        /// <summary>
        /// Stored separately from SalesPresellId, and nothing here copies one into the other.
        /// </summary>
        public long PresellId
        {
            get { return _PresellId; }
            set { _PresellId = value; }
        }

        /// <summary>
        /// 预售结束日期
        /// </summary>
        private DateTime _PresellEndTime;
        /// <summary>
        /// The presale dates are only formatted in this class. No getter compares them with each
        /// other or with the current time, so PresellState is not derived from them.
        /// </summary>
        public DateTime PresellEndTime
        {
            get { return _PresellEndTime; }
            set { _PresellEndTime = value; }
        }

        /// <summary>
        /// 预售开始日期
        /// </summary>
        private DateTime _PresellStartTime;
        public DateTime PresellStartTime
        {
            get { return _PresellStartTime; }
            set { _PresellStartTime = value; }
        }

        public string PresellStartTimeStamp
        {
            get
            {
                // Converts the 1970-01-01 epoch into the server's local time and subtracts it from
                // PresellStartTime, so PresellStartTime is read as local time. For example, on a
                // UTC+8 server the epoch becomes 08:00 on 1970-01-01, and a start one second later
                // yields "1000".
                DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)); // 当地时区               
                // The cast to long applies to the seconds before the multiplication, so fractions
                // are dropped toward zero and the result is always a multiple of 1000. For
                // example, 1.75 seconds gives 1000 and -1.5 seconds gives -1000.
                long timeStamp = (long)(PresellStartTime - startTime).TotalSeconds * 1000;
                // An unset PresellStartTime, which is DateTime.MinValue, lies before the epoch and
                // yields a large negative value.
                return timeStamp.ToString();
            }
        }

        /// <summary>
        /// 预售价
        /// </summary>
        private decimal _PresellPrice;
        public decimal PresellPrice
        {
            get { return _PresellPrice; }
            set { _PresellPrice = value; }
        }


        /// <summary>
        /// 预售单位名称
        /// </summary>
        private string _PresellUnitName;
        public string PresellUnitName
        {
            get { return _PresellUnitName; }
            set { _PresellUnitName = value; }
        }

        /// <summary>
        /// 预售单位Id
        /// </summary>
        private long _PresellUnitId;
        public long PresellUnitId
        {
            get { return _PresellUnitId; }
            set { _PresellUnitId = value; }
        }

        /// <summary>
        /// 预售换算
        /// </summary>
        private decimal _PresellConversion;
        public decimal PresellConversion
        {
            get { return _PresellConversion; }
            set { _PresellConversion = value; }
        }


        /// <summary>
        /// 预售产品数量（虚拟库存）
        /// </summary>
        private decimal _PresellVirtualQty;
        /// <summary>
        /// SoldPercent measures this against TotalNumber, so the percentage reflects the virtual
        /// figure, not PresellSoldQty.
        /// </summary>
        public decimal PresellVirtualQty
        {
            get { return _PresellVirtualQty; }
            set { _PresellVirtualQty = value; }
        }


        /// <summary>
        /// 预售发货数量（实际库存）
        /// </summary>
        private decimal _TotalNumber;
        public decimal TotalNumber
        {
            get { return _TotalNumber; }
            set { _TotalNumber = value; }
        }

        /// <summary>
        /// 预售最小购买量
        /// </summary>
        public decimal PresellMinOrderCount { get; set; }

        /// <summary>
        /// 预售最大的购买量
        /// </summary>
        public decimal PresellMaxOrderCount { get; set; }

        /// <summary>
        /// 预售总数量
        /// </summary>
        public decimal PresellTotalNumber { get; set; }

        /// <summary>
        /// 预售已卖出数量
        /// </summary>
        public decimal PresellSoldQty { get; set; }


        /// <summary>
        /// 预购客户已卖出数量
        /// </summary>
        public decimal PresellCustomerSoldQty { get; set; }

        public decimal _ShipmentsStartTime;

        /// <summary>
        /// 发货开始时间
        /// </summary>
        public DateTime ShipmentsStartTime { get; set; }

        /// <summary>
        /// The "M" standard format gives the current culture's month-and-day pattern, for example
        /// "March 5" under en-US, so the text changes with the thread culture.
        /// </summary>
        public string ShipmentsStartTimeTxt { get { return ShipmentsStartTime.ToString("M"); } }
        /// <summary>
        /// 预售状态（0 已结束 1 预售中 2 还未开始）
        /// </summary>
        private int _PresellState;
        /// <summary>
        /// SoldPercent treats only 0 specially. ClsPresellStart and PresellText react to 0 and 1
        /// and fall through to their default results for any other code, such as 2.
        /// </summary>
        public int PresellState
        {
            get { return _PresellState; }
            set { _PresellState = value; }
        }

        /// <summary>
        /// 预售状态文字
        /// </summary>
        private string _PresellStateText;
        /// <summary>
        /// A stored text that is not generated from PresellState.
        /// </summary>
        public string PresellStateText
        {
            get { return _PresellStateText; }
            set { _PresellStateText = value; }
        }

        /// <summary>
        /// 是否全部客户可售
        /// </summary>
        private bool _IsAllSaleCustomer;
        public bool IsAllSaleCustomer
        {
            get { return _IsAllSaleCustomer; }
            set { _IsAllSaleCustomer = value; }
        }

        /// <summary>
        /// 可售客户列表
        /// </summary>
        private DataTable _SaleCustomerList;
        /// <summary>
        /// This class does not define the table's columns. SaleCuCount is a separate int and is not
        /// taken from the table's row count.
        /// </summary>
        public DataTable SaleCustomerList
        {
            get { return _SaleCustomerList; }
            set { _SaleCustomerList = value; }
        }

        /// <summary>
        /// 可售客户数量
        /// </summary>
        private int _SaleCuCount;
        public int SaleCuCount
        {
            get { return _SaleCuCount; }
            set { _SaleCuCount = value; }
        }


        /// <summary>
        /// 预售类型 1开售 2抢购
        /// </summary>
        private int _PresellType;
        /// <summary>
        /// PresellText prints 开售 for 1 and 开抢 for every other value, including 0 and 2.
        /// </summary>
        public int PresellType
        {
            get { return _PresellType; }
            set { _PresellType = value; }
        }

        /// <summary>
        /// The "f" format is the culture's full date with short time, so the wording and the order
        /// of parts follow the current culture.
        /// </summary>
        public string PresellStartTimeTxt { get { return PresellStartTime.ToString("f"); } }

        /// <summary>
        /// A fixed custom pattern with a 24-hour clock, so 5 March at 14:30 gives "03.05 14:30".
        /// PresellText uses the same pattern.
        /// </summary>
        public string PresellStartTimeStr { get { return PresellStartTime.ToString("MM.dd HH:mm"); } }
        public string PresellEndTimeStr { get { return PresellEndTime.ToString("MM.dd HH:mm"); } }

        /// <summary>
        /// 活动标题
        /// </summary>
        private string _PresellTitle;
        public string PresellTitle
        {
            get { return _PresellTitle; }
            set { _PresellTitle = value; }
        }

        /// <summary>
        /// 活动结束时间
        /// </summary>
        public string PresellEndTimeTxt { get { return PresellEndTime.ToString("f"); } }

        /// <summary>
        /// A read-only alias of PresellTitle under a different spelling. It has no setter and
        /// returns the same string reference.
        /// </summary>
        public string PressllTitle
        {
            get
            {
                return PresellTitle;
            }
        }
        /// <summary>
        /// 已售涨幅
        /// </summary>
        public decimal SoldPercent
        {
            get
            {
                // State 0 reports 0 even when stock is gone, because this test runs before the
                // sold-out check.
                if (PresellState == 0)
                {
                    return 0;
                }

                // A zero or negative virtual quantity gives 0 without reaching the division.
                if (PresellVirtualQty <= 0)
                {
                    return 0;
                }

                //售完
                if (TotalNumber <= 0 || PresellVirtualQty >= TotalNumber)
                {
                    // Reached when TotalNumber is zero or negative, which also keeps the division
                    // below from dividing by zero, or when the virtual quantity has reached the
                    // total.
                    return 100;
                }

                // Decimal division, and the result here is always below 100. For example, 30 of
                // 120 gives 30 / 120 * 100 = 25.
                return PresellVirtualQty / TotalNumber * 100;
            }
        }

        /// <summary>
        /// 已售涨幅取整30.00转为30,99.3444转为100
        /// </summary>
        public int SoldPercentInteger
        {
            get
            {
                // SoldPercent has no cache, so this getter evaluates it twice.
                var temp = 0;
                //(已售涨幅大于99)向下取整 否则向上取整
                if (SoldPercent > 99)
                {
                    // Values above 99 are floored. Because the division branch of SoldPercent
                    // stays below 100, anything between 99 and 100 shows as 99, and only the
                    // sold-out branch yields 100. For example, 99.5 gives 99.
                    temp = (int)Math.Floor(SoldPercent);
                }
                else
                {
                    // Values at or below 99 are rounded up, so any positive sale shows at least 1.
                    // For example, 25.1 gives 26, 30.00 gives 30 and 0 gives 0.
                    temp = (int)Math.Ceiling(SoldPercent);
                }

                return temp;
            }
        }

        /// <summary>
        /// 是否上架还未开始秒杀的相关处理
        /// </summary>
        public bool IsNoStartSeckill { get; set; }

        /// <summary>
        /// 是否积分满购买
        /// </summary>
        public bool IsSufficePointThreshold { get; set; }

        /// <summary>
        /// 积分满多少才能购买提示内容
        /// </summary>
        public string PointWarning { get; set; }

        /// <summary>
        /// Starts false. Like the other seckill point members below, it is only stored, and nothing
        /// here derives it from points or thresholds.
        /// </summary>
        private bool _IsShowSecondKillPointWarning = false;
        /// <summary>
        /// 显示未达到购买积分
        /// </summary>
        public bool IsShowSecondKillPointWarning
        {
            get
            {
                return _IsShowSecondKillPointWarning;
            }
            set
            {
                _IsShowSecondKillPointWarning = value;
            }
        }

        private bool _IsSufficeFlashSaleThreshold = false;
        /// <summary>
        /// 没有满足积分值
        /// </summary>
        public bool IsSufficeFlashSaleThreshold
        {
            get
            {
                return _IsSufficeFlashSaleThreshold;
            }
            set
            {
                _IsSufficeFlashSaleThreshold = value;
            }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so it can be rendered without a null check
        /// unless null is later assigned.
        /// </summary>
        private string _SecondKillPointWarning = "";
        /// <summary>
        /// 显示积分的内容
        /// </summary>
        public string SecondKillPointWarning
        {
            get
            {
                return _SecondKillPointWarning;
            }
            set
            {
                _SecondKillPointWarning = value;
            }
        }

        /// <summary>
        /// The class stores the threshold but never compares any points against it.
        /// IsSufficePointThreshold and IsSufficeFlashSaleThreshold are set independently.
        /// </summary>
        private int _PointThreshold = 0;
        /// <summary>
        /// 积分段
        /// </summary>
        public int PointThreshold
        {
            get
            {
                return _PointThreshold;
            }
            set
            {
                _PointThreshold = value;
            }
        }

        private bool _IsAcross = false;
        /// <summary>
        /// 是否跨境商品，商城提交订单跳转到闪送页面
        /// </summary>
        public bool IsAcross
        {
            get
            {
                return _IsAcross;
            }
            set
            {
                _IsAcross = value;
            }
        }

        /// <summary>
        /// 是否参加促销
        /// </summary>
        private bool _isParticipatePromotion = false;
        /// <summary>
        /// IsParticipatePromotion and IsPromotionedChangePrice are separate flags. Setting either
        /// one leaves PromotionOrderPrice, CombinedPrice and ProductPrice untouched.
        /// </summary>
        public bool IsParticipatePromotion
        {
            get { return _isParticipatePromotion; }
            set { _isParticipatePromotion = value; }
        }
        /// <summary>
        /// 是否促销改变价格
        /// </summary>
        private bool _isPromotionedChangePrice = false;
        public bool IsPromotionedChangePrice
        {
            get { return _isPromotionedChangePrice; }
            set { _isPromotionedChangePrice = value; }
        }

        /// <summary>
        /// 符合的最大促销
        /// </summary>
        private decimal _promotionOrderPrice;
        public decimal PromotionOrderPrice
        {
            get { return _promotionOrderPrice; }
            set { _promotionOrderPrice = value; }
        }

        private decimal _combinedPrice;
        /// <summary>
        /// 组合有效价
        /// </summary>
        public decimal CombinedPrice
        {
            get { return _combinedPrice; }
            set { _combinedPrice = value; }
        }

        /// <summary>
        /// 产品原价
        /// </summary>
        private decimal _productPrice;
        public decimal ProductPrice
        {
            get { return _productPrice; }
            set { _productPrice = value; }
        }

        #endregion

        /// <summary>
        /// CommissionType, ProductCommissionType and ProductCommissionType2 are three independent
        /// ints. Only ProductCommissionType's summary lists a third code, and none of them is
        /// range-checked.
        /// </summary>
        private int _CommissionType;
        /// <summary>
        /// 佣金类型   0比率 1 金额
        /// </summary>
        public int CommissionType
        {
            get { return _CommissionType; }
            set { _CommissionType = value; }
        }

        /// <summary>
        /// 商品佣金设置，比例还是金额,0比率 1 金额,2存储单据
        /// </summary>
        private int _ProductCommissionType;
        public int ProductCommissionType
        {
            get { return _ProductCommissionType; }
            set { _ProductCommissionType = value; }
        }

        private int _ProductCommissionType2;
        /// <summary>
        /// 供应商单独设置 的佣金类型  0比率 1 金额
        /// </summary>
        public int ProductCommissionType2
        {
            get { return _ProductCommissionType2; }
            set { _ProductCommissionType2 = value; }
        }

        /// <summary>
        /// 直推会员返佣比率
        /// </summary>
        private decimal _LevelOne;
        /// <summary>
        /// LevelOne and LevelTwo are stored as given, and this class does not decide whether each
        /// is a rate or an amount.
        /// </summary>
        public decimal LevelOne
        {
            get { return _LevelOne; }
            set { _LevelOne = value; }
        }

        /// <summary>
        /// 间接团队会员返佣比率或金额
        /// </summary>
        private decimal _LevelTwo;
        public decimal LevelTwo
        {
            get { return _LevelTwo; }
            set { _LevelTwo = value; }
        }

        /// <summary>
        /// 推广会员平台返利(收入)
        /// </summary>
        private decimal _ProductIncome;
        /// <summary>
        /// The four income and expense figures are stored only, and the class neither sums nor nets
        /// them.
        /// </summary>
        public decimal ProductIncome
        {
            get { return _ProductIncome; }
            set { _ProductIncome = value; }
        }


        /// <summary>
        /// 人脉会员平台返利(收入)
        /// </summary>
        private decimal _ProductIncome2;
        public decimal ProductIncome2
        {
            get { return _ProductIncome2; }
            set { _ProductIncome2 = value; }
        }

        /// <summary>
        /// 推广会员平台返利(开支)
        /// </summary>
        private decimal _ProductThrift;
        public decimal ProductThrift
        {
            get { return _ProductThrift; }
            set { _ProductThrift = value; }
        }
        /// <summary>
        /// 人脉会员平台返利(开支)
        /// </summary>
        private decimal _ProductThrift2;
        public decimal ProductThrift2
        {
            get { return _ProductThrift2; }
            set { _ProductThrift2 = value; }
        }

        /// <summary>
        /// 商品虚拟销售总数，销售数+虚拟销售数
        /// </summary>
        private decimal _ProductSalesCount;
        /// <summary>
        /// A stored total that is separate from SaleQtyText, which sums DeliverSaleQty and
        /// DeliverVirtualSaleQty itself.
        /// </summary>
        public decimal ProductSalesCount
        {
            get { return _ProductSalesCount; }
            set { _ProductSalesCount = value; }
        }

        /// <summary>
        /// 商品所属客户Id
        /// </summary>
        private Guid _ProductCustomerId;
        /// <summary>
        /// ShopAffidataId returns this only when SupplierId is Guid.Empty. For example, if
        /// SupplierId is empty and this holds a customer Guid, that customer Guid is returned; any
        /// non-empty SupplierId takes precedence.
        /// </summary>
        public Guid ProductCustomerId
        {
            get { return _ProductCustomerId; }
            set { _ProductCustomerId = value; }
        }

        /// <summary>
        /// 商品所属客户Name
        /// </summary>
        private string _ProductCustomerName;
        public string ProductCustomerName
        {
            get { return _ProductCustomerName; }
            set { _ProductCustomerName = value; }
        }

        /// <summary>
        /// 图片URl地址
        /// </summary>
        public string ImgNameUrl { get; set; }

        #region 自定义扩展属性
        /// <summary>
        /// 商品图片列表
        /// </summary>
        public IList<AttachmentData> AttachmentList { get; set; }

        /// <summary>
        /// 商品规格列表
        /// </summary>
        public IList<ProductSpecData> ProductSpecList { get; set; }


        /// <summary>
        /// 预售对象
        /// </summary>
        public SalesPresell SalePressll { get; set; }


        /// <summary>
        /// 商品客户关联表
        /// </summary>
        public IList<View_ProductCustomerMid> ProductCustomer_mid { get; set; }

        /// <summary>
        /// 商品库存对象
        /// </summary>
        public IList<Stock> StockInventoryList { get; set; }

        /// <summary>
        /// 产品的基本单位,单价,库存数
        /// </summary>
        public decimal FactQty { get; set; }

        /// <summary>
        ///入库明细Id
        /// </summary>
        public Guid StockInDetailId { get; set; }

        /// <summary>
        ///入库客户Id
        /// </summary>
        public Guid ReceiveAddressCustomerId { get; set; }

        /// <summary>
        ///供应商对外名称
        /// </summary>
        public string SupplierName { get; set; }

        /// <summary>
        ///供应数量
        /// </summary>
        public decimal SupplierStockQty { get; set; }
        /// <summary>
        /// 产品订货单已下单数量总和
        /// </summary>
        public decimal ProductOrderCountSum { get; set; }

        /// <summary>
        /// 产品是否是供应商自己的
        /// </summary>
        public bool IsSupplierOwn { get; set; }

        /// <summary>
        /// 商品/服务（1 || 0）
        /// </summary>
        public int SPUCustomType { get; set; }
        /// <summary>
        /// 商品分类界面 是否显示虚拟字符
        /// </summary>
        public string CustomTypeShow
        {
            get
            {
                // Returns an empty string only for 1, and "hidden" for every other value,
                // including 0 and negative values.
                if (SPUCustomType == 1) return "";
                else return "hidden";
            }
        }

        /// <summary>
        /// 分销类型 0 固定金额 1 固定折扣
        /// </summary>
        public int DistributionType { get; set; }

        /// <summary>
        /// 分销客户等级Id
        /// </summary>
        public string DistributionLevelIds { get; set; }

        /// <summary>
        /// 分销客户等级Num
        /// </summary>
        public string DistributionLevelNums { get; set; }

        /// <summary>
        /// 分销折扣
        /// </summary>
        public string DistributionDiscounts { get; set; }

        /// <summary>
        /// 基本单位Id
        /// </summary>
        public long LiveUnitId { get; set; }

        /// <summary>
        /// 是否置顶
        /// </summary>
        public bool IsTop { get; set; }

        /// <summary>
        /// 图片URl地址
        /// </summary>
        public string ProductImgUrl { get; set; }

        /// <summary>
        /// 备注(产品的显示备注)
        /// </summary>
        public string Remark { get; set; }


        /// <summary>
        /// 等于CustomReceiveInfo订单数量(数量)
        /// </summary>
        public decimal OrderCount { get; set; }

        /// <summary>
        /// 订单产品权限 
        /// </summary>
        public int PermissionType { get; set; }

        /// <summary>
        /// 记录供应链商品订货时权限范围的 商品id 或 客户id/客户分类等级id
        /// </summary>
        public long PermissionItemId { get; set; }

        /// <summary>
        /// 可见权限客户
        /// </summary>
        public string VisibleCustomerStr { get; set; }

        /// <summary>
        /// 可见权限客户数量
        /// </summary>
        public int VisibleCustomerCount { get; set; }


        /// <summary>
        /// 可见权限客户等级
        /// </summary>
        public string VisibleLevelStr { get; set; }

        /// <summary>
        /// 可见权限客户等级数量
        /// </summary>
        public int VisibleLevelCount { get; set; }

        /// <summary>
        /// 可见权限客户区域
        /// </summary>
        public string VisibleAreaStr { get; set; }

        /// <summary>
        /// 可见权限客户区域数量
        /// </summary>
        public int VisibleAreaCount { get; set; }

        /// <summary>
        /// 积分标签名称
        /// </summary>
        public string PointLabelName { get; set; }

        /// <summary>
        /// 积分商品客户属性范围
        /// </summary>
        public string PointCustomerRange
        {
            get
            {
                var result = "";
                // Each set flag appends its label with a trailing slash, always in the fixed order
                // normal, register, distribution.
                if (IsPointNormal) result += "正式客户/";
                if (IsPointRegister) result += "注册客户/";
                if (IsPointDistribution) result += "分销客户/";
                // Trim removes the final slash. For example, the normal and distribution flags
                // give "正式客户/分销客户", and no flags give an empty string.
                return result.Trim('/');
            }
        }

        /// <summary>
        /// 附加装卸费(产品不同，装卸费也不同)
        /// </summary>
        public decimal LoadingFee0 { get; set; }

        /// <summary>
        /// 商品拥有的装卸费
        /// </summary>
        public bool IsLoadingFee { get { return (LoadingFee > 0 || LoadingFee1 > 0 || LoadingFee2 > 0); } }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string ShopRealName { get; set; }

        /// <summary>
        /// 关联供应商的产品列表，用于生成scheme参数
        /// </summary>
        public string AffiliationProductListJson { get; set; }


        #region 分类及搜索产品时的新参数

        /// <summary>
        /// sales专用的预售开始图片，为0显示状态样式，大于0显示在前面
        /// </summary>
        public string ClsPresellStart
        {
            get
            {
                // Starts as "hidden", and only a presale product whose PresellState is 1 changes
                // it to an empty string. For example, IsSalesPresell true with state 2 stays
                // "hidden".
                var result = "hidden";
                if (IsSalesPresell == true)
                {
                    if (PresellState == 1) result = "";
                }
                return result;
            }
        }

        /// <summary>
        /// sales专用的预售开始的时间
        /// </summary>
        public string PresellText
        {
            get
            {
                var result = "";
                // The empty catch means any exception during formatting returns whatever result
                // already held, which is an empty string unless a branch had assigned it.
                try
                {
                    if (IsSalesPresell == true)
                    {
                        if (PresellState == 0)
                        {
                            // State 0 shows the start time in MM.dd HH:mm form followed by a word
                            // chosen by PresellType. For example, type 1 starting 5 March at 14:30
                            // gives "03.05 14:30 开售".
                            result = string.Format("{0} {1}", PresellStartTime.ToString("MM.dd HH:mm"), PresellType == 1 ? "开售" : "开抢");
                        }
                        else if (PresellState == 1)
                        {
                            // State 1 shows a fixed in-progress label, while any other state
                            // leaves the result empty.
                            result = "抢购中";
                        }
                    }
                }
                catch
                {
                }

                return result;
            }
        }


        /// <summary>
        /// 是否是推荐商品
        /// </summary>
        public bool IsProcessRecommandProduct { get; set; }

        /// <summary>
        /// 推荐商品Id
        /// </summary>
        public long ProductVisitRecordId { get; set; }

        /// <summary>
        /// 推荐商品Id
        /// </summary>
        public string ProductVisitRecordIdStr { get { return ProductVisitRecordId.ToString(); } }

        /// <summary>
        /// 收藏ID
        /// </summary>
        public long FacoritesId { get; set; }

        /// <summary>
        /// 收藏ID
        /// </summary>
        public string FacoritesIdStr { get { return FacoritesId.ToString(); } }


        /// <summary>
        /// 产品是否已经收藏
        /// </summary>
        public bool IsFacorites { get { return (FacoritesId > 0); } }
        #endregion

        /// <summary>
        /// 关联的二级店铺供应商的ID
        /// </summary>
        public int IsDistribution { get; set; }

        /// <summary>
        /// 绑定的二级店铺供应商的销售权限： 0 禁售， 1允许售卖
        /// </summary>
        public int ProDisState { get; set; }

        /// <summary>
        /// 商品原始所属门店ID
        /// </summary>
        public long ShopId { get; set; }

        /// <summary>
        /// 商品原始所属门店名称
        /// </summary>
        public string ShopName { get; set; }

        /// <summary>
        /// 隐藏供货价
        /// </summary>
        public bool IsShowPrice { get; set; }

        /// <summary>
        /// These three auto-properties have no summary, and nothing in this class reads them.
        /// </summary>
        public bool IsCollaborate { get; set; }
        public string CategoryPosterImg { get; set; }

        public string WxLiveProductUrl { get; set; }

        /// <summary>
        /// 代理店铺同步供应商产品时，跳过审核
        /// </summary>
        public bool AgencyAddProductNoAudit { get; set; }

        /// <summary>
        /// 售后供应商ID（链接出售的产品，则为链接的供应商ID）
        /// </summary>
        public Guid ShopAffidataId { get { return (SupplierId != Guid.Empty) ? SupplierId : ProductCustomerId; } }
        #endregion


        // Named by DAL ReturnBillDal as ProductData.CustomProduct
        /// <summary>
        /// 商品自定义类型（CustomType；值同 ProductCustomType：1自定义）
        /// </summary>
        public enum CustomProduct
        {
            /// <summary>
            /// The only member of the enum. Its value 1 matches the CustomType code described in
            /// the summary, and a cast is required to compare it with that int field.
            /// </summary>
            Allow = 1
        }
    }
}
