/*
 * Represents one product line of an order, combining what is stored for the line with extra
 * display and checkout data. That extra data covers product text, unit choices, prices before and
 * after promotions, coupons and edits, flags for gifts, presales and flash sales, supplier and
 * purchase tracking, and a receive address. Each property only stores its value, and the Str
 * properties give the long ids as digit strings. Many price, count and flag properties look like
 * they overlap, but the class never derives one from another or checks that they agree.
 */
using System;
using System.Collections.Generic;
namespace BraveRel.Model
{
    /// <summary>
    /// For runtime serializers that honour this attribute, every field is included. That covers
    /// nested objects such as PromotionRuleData, OrderReceiveAddressData and the UnitData and
    /// ProductData lists, so each of those types must be serializable as well.
    /// </summary>
    [Serializable]
    public class Order_product_mid
    {
        #region 属性
        /// <summary>
        /// 产品名称
        /// </summary>
        private string pName;
        public string PName
        {
            get { return pName; }
            set { pName = value; }
        }
        /// <summary>
        /// 多分类字符串
        /// </summary>
        public string MultipleCategoryId { get; set; }

        /// <summary>
        /// 产品描述
        /// </summary>
        private string description;
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        /// <summary>
        /// 图片
        /// </summary>
        private string imgName;
        public string ImgName
        {
            get { return imgName; }
            set { imgName = value; }
        }
        /// <summary>
        /// 促销规则名称
        /// </summary>
        private string poromtionRuleName;
        /// <summary>
        /// Kept separately from PromotionRuleData and PromotionId. Setting one of the three does
        /// not update the others.
        /// </summary>
        public string PoromtionRuleName
        {
            get { return poromtionRuleName; }
            set { poromtionRuleName = value; }
        }
        /// <summary>
        /// 规格名称
        /// </summary>
        private string speName;
        public string SpeName
        {
            get { return speName; }
            set { speName = value; }
        }
        /// <summary>
        /// 赠品选择  是否是商品勾选情况：默认false  
        /// </summary>
        public bool IsProductSelectGift { get; set; }
        #region  SKU编码、型号、分类名称、下单时间、单位、已退转数量， 积分商品参与活动判断
        
        private string _productCode;
        /// <summary>
        /// SKU编码
        /// </summary>
        public string ProductCode
        {
            get { return _productCode; }
            set { _productCode = value; }
        }

        private string _modelNum;
        /// <summary>
        /// 型号
        /// </summary>
        public string ModelNum
        {
            get { return _modelNum; }
            set { _modelNum = value; }
        }

        private string _categoryName;
        /// <summary>
        /// 分类名称
        /// </summary>
        public string CategoryName
        {
            get { return _categoryName; }
            set { _categoryName = value; }
        }

        /// <summary>
        /// Reads as DateTime.MinValue until it is set, and it is unrelated to PurchaseTime and
        /// EstimatedTime further down.
        /// </summary>
        private DateTime _createtime;
        /// <summary>
        /// 下单时间
        /// </summary>
        public DateTime Createtime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        /// <summary>
        /// 单位名称
        /// </summary>
        private string _unitName;
        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName
        {
            get { return _unitName; }
            set { _unitName = value; }
        }

        private decimal _RetiredCount;
        /// <summary>
        /// 已退转数量
        /// </summary>
        public decimal RetiredCount
        {
            // Decimal quantities allow fractional values such as 0.5 in this and the other count
            // fields.
            get { return _RetiredCount; }
            set { _RetiredCount = value; }
        }

        private decimal _BackCount;
        /// <summary>
        /// A separate decimal from RetiredCount. Neither value is computed from OrderCount.
        /// </summary>
        public decimal BackCount
        {
            get { return _BackCount; }
            set { _BackCount = value; }
        }

        /// <summary>
        /// 积分商品参与活动判断：默认false
        /// </summary>
        private bool _isParticipatePromotion;
        public bool IsParticipatePromotion
        {
            get { return _isParticipatePromotion; }
            set { _isParticipatePromotion = value; }
        }
        #endregion
        private string _minUnitConversionText;
        public string MinUnitConversionText
        {
            get { return _minUnitConversionText; }
            set { _minUnitConversionText = value; }
        }
        /// <summary>
        /// Starts at an explicit 0 and is independent of OrderCount. Any before-and-after
        /// comparison between the two has to be made by the caller.
        /// </summary>
        private decimal _oldOrderCount=0;
        public decimal OldOrderCount
        {
            get { return _oldOrderCount; }
            set { _oldOrderCount = value; }
        }
        /// <summary>
        /// IsUpdatePrice, UpdatePrice and IsPromotionedChangePrice are set independently, so a true
        /// flag with a zero price, or the other way round, is possible.
        /// </summary>
        private bool _isUpdatePrice = false;
        public bool IsUpdatePrice
        {
            get { return _isUpdatePrice; }
            set { _isUpdatePrice = value; }
        }
        /// <summary>
        /// 最小单位单价
        /// </summary>
        private decimal _minUnitPrice;
        public decimal MinUnitPrice
        {
            get { return _minUnitPrice; }
            set { _minUnitPrice = value; }
        }
        /// <summary>
        /// Defaults to false. Nothing in this class converts UnitPrice, MinUnitPrice or OrderCount
        /// when the flag changes.
        /// </summary>
        private bool _isMinUnit=false;
        public bool IsMinUnit
        {
            get { return _isMinUnit; }
            set { _isMinUnit = value; }
        }
        /// <summary>
        /// 产品的指定单位信息
        /// </summary>
        private List<UnitData> _unitList;
        /// <summary>
        /// Null until assigned, unlike the lists that start empty in other classes, so callers must
        /// check for null before iterating.
        /// </summary>
        public List<UnitData> UnitList
        {
            get { return _unitList; }
            set { _unitList = value; }
        }
        private bool _isOneMore = false;
        /// <summary>
        /// 是否是买一赠一促销(主要用于用户在购物车页面点击+号时数量大于1是不累加而修改)
        /// </summary>
        public bool IsOneMore
        {
            // Defaults to false and is only stored. Whether quantities get replaced instead of
            // added up is decided by the code that reads this flag.
            get { return _isOneMore; }
            set { _isOneMore = value; }
        }
        /// <summary>
        /// 促销规则
        /// </summary>
        private PromotionRuleData _promotionRuleData;
        /// <summary>
        /// Null when no rule is attached. GiftProductList just below is also null by default, so
        /// both need a null check before use.
        /// </summary>
        public PromotionRuleData PromotionRuleData
        {
            get { return _promotionRuleData; }
            set { _promotionRuleData = value; }
        }
        /// <summary>
        /// 此商品的促销信息：满赠
        /// </summary>
        public IList<ProductData> GiftProductList { get; set; }

        /// <summary>
        /// 产品参与优惠券信息
        /// </summary>
        private string _productPromotionflag;
        public string ProductPromotionflag
        {
            get { return _productPromotionflag; }
            set { _productPromotionflag = value; }
        }
        /// <summary>
        /// 下单原价
        /// </summary>
        private decimal _oldUnitPrice;
        /// <summary>
        /// OldUnitPrice, UnitPrice, NoPromotionPrice, Price, OldPrice, ProductPrice, CombinedPrice,
        /// PromotionOrderPrice, MinUnitPrice, DistributionPrice, CostPrice and OrderCostPrice are
        /// all independent decimals. Changing one leaves every other price unchanged.
        /// </summary>
        public decimal OldUnitPrice
        {
            get { return _oldUnitPrice; }
            set { _oldUnitPrice = value; }
        }
        /// <summary>
        /// 现价
        /// </summary>
        private decimal _unitprice;
        public decimal UnitPrice
        {
            get { return _unitprice; }
            set { _unitprice = value; }
        }
        /// <summary>
        /// 没有参加促销前的价格
        /// </summary>
        private decimal _noPromotionPrice;
        public decimal NoPromotionPrice
        {
            get { return _noPromotionPrice; }
            set { _noPromotionPrice = value; }
        }
        /// <summary>
        /// 用户-产品关系Id
        /// </summary>
        Guid _productCustomerId;
        /// <summary>
        /// The field has no access modifier, so C# makes it private, just like the explicitly
        /// private fields.
        /// </summary>
        public Guid ProductCustomerId
        {
            get { return _productCustomerId; }
            set { _productCustomerId = value; }
        }
        /// <summary>
        /// 活动Id
        /// </summary>
        public Guid ActivityId { get; set; }
        /// <summary>
        /// 是否修改订单的商品信息
        /// </summary>
        public bool isEditProductInfo { get; set; }

        /// <summary>
        /// 收货人信息
        /// </summary>
        public OrderReceiveAddressData OrderReceiveAddress { get; set; }





        /// <summary>
        /// 美术图链接
        /// </summary>
        public string ImgLink { get; set; }


        /// <summary>
        /// 供应商订单ID 
        /// </summary>
        public long SupplierOrderId { get; set; }

        /// <summary>
        /// 供应商Id
        /// </summary>
        public Guid SupplierId { get; set; }

        /// <summary>
        /// 成本价格
        /// </summary>
        public decimal CostPrice { get; set; }

        /// <summary>
        /// 采购状态
        /// </summary>
        public int PurchaseState { get; set; }

        /// <summary>
        /// 采购时间
        /// </summary>
        public DateTime PurchaseTime { get; set; }

        /// <summary>
        /// 我要反馈确认状态0=正常1=发现问题
        /// </summary>
        public int FeedbackState { get; set; }

        /// <summary>
        /// 供应商发货时间
        /// </summary>
        public DateTime EstimatedTime { get; set; }

        /// <summary>
        /// 收货地址ID
        /// </summary>
        public long ReceiveAddressId { get; set; }

        /// <summary>
        // 删商品:1=已删，0=未删
        /// </summary>       
        public int IsDelProduct { get; set; }

        /// <summary>
        // 编辑商品:1=已编辑,0=未编辑
        /// </summary>
        public int IsEditProduct { get; set; } //转采购是否修改订单商品1

        /// <summary>
        /// 供应商库存数量
        /// </summary>
        public decimal SupplierStockQty { get; set; }
        /// <summary>
        /// 实发数量
        /// </summary>
        public decimal SupFactQty { get; set; }
        /// <summary>
        /// 供应商实际订货数量
        /// </summary>
        public decimal SupStockQty { get; set; }
        /// <summary>
        /// 商品数量汇总：
        /// 1. 转采购数量总计
        /// </summary>
        public decimal ProductOrderCountSum { get; set; }
        /// <summary>
        /// 入库状态
        /// </summary>
        public int StockInState { get; set; }


        /// <summary>
        /// 活动赠品：true=订单选择过满赠商品，订单编辑以后不允许换赠品
        /// </summary>
        public bool IsSelectGift { get; set; }

        /// <summary>
        /// 是否手动选择赠品
        /// </summary>
        public bool IsManualSelectedGift { get; set; }

        /// <summary>
        /// 商品是否可用
        /// </summary>
        public bool IsUnEnable { get; set; }
        /// <summary>
        /// 商品秒杀未开始
        /// </summary>
        public bool IsNoStartSecondKill { get; set; }
        /// <summary>
        /// 是否预售商品
        /// </summary>
        public bool IsSalesPresell { get; set; }
        /// <summary>
        /// 是否已售罄
        /// </summary>
        public bool IsSoldOut { get; set; }

        /// <summary>
        /// 预售结束时间
        /// </summary>
        public DateTime PresellEndTime { get; set; }
        /// <summary>
        /// 预售开始时间
        /// </summary>
        public DateTime PresellStartTime { get; set; }
        /// <summary>
        /// 预售状态
        /// </summary>
        public int PresellState { get; set; }

        /// <summary>
        /// 预售类型
        /// </summary>
        public int PresellType { get; set; }

        /// <summary>
        /// 秒杀积分池提示信息
        /// </summary>
        private string _SecondKillPointWarning = string.Empty;
        /// <summary>
        /// Starts as "" rather than null. Near it sit IsNoStartSecondKill and IsNoStartSeckill, two
        /// separate flags with almost the same name that are never synchronised, so code reading
        /// one will not see a value written to the other.
        /// </summary>
        public string SecondKillPointWarning
        {
            get { return _SecondKillPointWarning; }
            set { _SecondKillPointWarning = value; }
        }

        /// <summary>
        /// 商品秒杀是否未开始
        /// </summary>
        public bool IsNoStartSeckill { get; set; }
        /// <summary>
        /// 是否跨境商品
        /// </summary>
        public bool IsAcross { get; set; }
        /// <summary>
        /// 经销金额
        /// </summary>
        private decimal _distributionAmount;
        /// <summary>
        /// A stored amount that is separate from DistributionPrice and ProCommissionPercent. It is
        /// never computed from them.
        /// </summary>
        public decimal DistributionAmount
        {
            get { return _distributionAmount; }
            set { _distributionAmount = value; }
        }
        /// <summary>
        /// 是否分派
        /// </summary>
        private bool _isAssign;
        /// <summary>
        /// Defaults to false and is only stored.
        /// </summary>
        public bool IsAssign
        {
            get { return _isAssign; }
            set { _isAssign = value; }
        }

        /// <summary>
        /// 图片Url
        /// </summary>
        public string ImgNameUrl { get; set; }
        /// <summary>
        /// 是否源自供应
        /// </summary>
        public bool IsFromSupply { get; set; }
        /// <summary>
        /// 产品供应商Id
        /// </summary>
        public Guid ProductSupplierId { get; set; }
        /// <summary>
        /// 实体门店Id
        /// </summary>
        public Guid ShopAffidataId { get; set; }
        /// <summary>
        /// 实体门店名称
        /// </summary>
        public string ShopName { get; set; }
        #region 初始化产品表属性
        /// <summary>
        /// 订单产品中间表ID
        /// </summary>
        private long _id;
        /// <summary>
        /// The row's own 64-bit key. OrderId and ProductId below link the row to its order and
        /// product, and none of the three is checked for being non-zero.
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Each Str property, here and for OrderId, ProductId, UnitId, SalesPresellId, PromotionId,
        /// LiveId and WId, converts the long again on every read. For example, 0 becomes "0", and
        /// 9007199254740993 keeps all of its digits as text.
        /// </summary>
        public string IdStr
        {
            get
            {
                return Id.ToString();
            }
        }
        /// <summary>
        /// 订单ID
        /// </summary>
        private long _orderid;
        public long OrderId
        {
            get { return _orderid; }
            set { _orderid = value; }
        }
        public string OrderIdStr
        {
            get
            {
                return OrderId.ToString();
            }
        }
        /// <summary>
        /// 产品ID
        /// </summary>
        private long _productid;
        public long ProductId
        {
            get { return _productid; }
            set { _productid = value; }
        }
        public string ProductIdStr
        {
            get
            {
                return ProductId.ToString();
            }
        }
        /// <summary>
        /// 产品单价 预测价格
        /// </summary>
        private decimal _price;
        public decimal Price
        {
            get { return _price; }
            set { _price = value; }
        }
        /// <summary>
        /// 产品数量
        /// </summary>
        private decimal _ordercount;
        /// <summary>
        /// A decimal, so a quantity such as 2.5 is stored as is. The class does not multiply it by
        /// any price or by Conversion.
        /// </summary>
        public decimal OrderCount
        {
            get { return _ordercount; }
            set { _ordercount = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        /// <summary>
        /// 是否为赠品
        /// </summary>
        private bool _isgift=false;
        /// <summary>
        /// Starts as an explicit false. It is independent of IsSelectGift, IsManualSelectedGift and
        /// IsProductSelectGift, which the class does not keep in step.
        /// </summary>
        public bool IsGift
        {
            get { return _isgift; }
            set { _isgift = value; }
        }
        /// <summary>
        /// 是否释放库存 
        /// </summary>
        private bool _release;
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }
        /// <summary>
        /// 显示顺序
        /// </summary>
        private int _orderindex;
        /// <summary>
        /// Any int is stored. Ordering rows by this value is left to whoever sorts them.
        /// </summary>
        public int OrderIndex
        {
            get { return _orderindex; }
            set { _orderindex = value; }
        }
        /// <summary>
        /// 原价
        /// </summary>
        private decimal _oldprice;
        public decimal OldPrice
        {
            get { return _oldprice; }
            set { _oldprice = value; }
        }
        /// <summary>
        /// 单位Id
        /// </summary>
        private long _unitid;
        public long UnitId
        {
            get { return _unitid; }
            set { _unitid = value; }
        }
        public string UnitIdStr
        {
            get
            {
                return UnitId.ToString();
            }
        }
        /// <summary>
        /// 单位数量
        /// </summary>
        private decimal _unitcount;
        /// <summary>
        /// UnitCount and Conversion are stored side by side, and no product of the two is computed
        /// here or compared with OrderCount.
        /// </summary>
        public decimal UnitCount
        {
            get { return _unitcount; }
            set { _unitcount = value; }
        }
        /// <summary>
        /// 单位基数
        /// </summary>
        private decimal _conversion;
        public decimal Conversion
        {
            get { return _conversion; }
            set { _conversion = value; }
        }

        /// <summary>
        /// 预售Id
        /// </summary>
        private long _salespresellid;
        public long SalesPresellId
        {
            get { return _salespresellid; }
            set { _salespresellid = value; }
        }
        public string SalesPresellIdStr
        {
            get
            {
                return SalesPresellId.ToString();
            }
        }
        /// <summary>
        /// 活动类型
        /// </summary>
        private int _activitytpye;
        /// <summary>
        /// A plain int with no enum or range check. The property name is spelled ActivityTpye, so
        /// serialized output and any code that looks it up by name use that spelling.
        /// </summary>
        public int ActivityTpye
        {
            get { return _activitytpye; }
            set { _activitytpye = value; }
        }
        /// <summary>
        /// 状态，0=不可用 1=可用
        /// </summary>
        private int _state;
        /// <summary>
        /// The setter accepts any int, not only the listed codes.
        /// </summary>
        public int State
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// 修改后的价格（客户或代客下单后，修改时才用到）
        /// </summary>
        private decimal _updateprice;
        /// <summary>
        /// Defaults to 0, so callers that apply it need to tell an unset 0 apart from a real price
        /// of 0, perhaps with IsUpdatePrice.
        /// </summary>
        public decimal UpdatePrice
        {
            get { return _updateprice; }
            set { _updateprice = value; }
        }
        /// <summary>
        /// 促销规则ID
        /// </summary>
        private long _promotionid;
        public long PromotionId
        {
            get { return _promotionid; }
            set { _promotionid = value; }
        }
        public string PromotionIdStr
        {
            get
            {
                return PromotionId.ToString();
            }
        }
        /// <summary>
        /// 商品原价
        /// </summary>
        private decimal _productprice;
        public decimal ProductPrice
        {
            get { return _productprice; }
            set { _productprice = value; }
        }
        /// <summary>
        /// 捆绑价
        /// </summary>
        private decimal _combinedprice;
        public decimal CombinedPrice
        {
            get { return _combinedprice; }
            set { _combinedprice = value; }
        }

        /// <summary>
        /// 促销后下单价格 该字段转为改价记录
        /// </summary>
        private decimal _promotionorderprice;
        public decimal PromotionOrderPrice
        {
            get { return _promotionorderprice; }
            set { _promotionorderprice = value; }
        }
        /// <summary>
        /// 订单产品表 收货地址id
        /// </summary>
        private Guid _receiveaddresscustomerid;
        /// <summary>
        /// A Guid address link. The long ReceiveAddressId and the OrderReceiveAddress object are
        /// kept separately, and setting one does not update the others.
        /// </summary>
        public Guid ReceiveAddressCustomerId
        {
            get { return _receiveaddresscustomerid; }
            set { _receiveaddresscustomerid = value; }
        }
        /// <summary>
        /// 优惠券优惠的金额
        /// </summary>
        private decimal _couponprice;
        /// <summary>
        /// Stored per row. No total across rows and no subtraction from a price happens here.
        /// </summary>
        public decimal CouponPrice
        {
            get { return _couponprice; }
            set { _couponprice = value; }
        }
        /// <summary>
        /// 如果有自定义规格信息需要记录
        /// </summary>
        private string _customspecs;
        /// <summary>
        /// Free text stored as given. Its structure is not parsed or checked here.
        /// </summary>
        public string CustomSpecs
        {
            get { return _customspecs; }
            set { _customspecs = value; }
        }
        /// <summary>
        /// 分销价格
        /// </summary>
        private decimal _distributionprice;
        public decimal DistributionPrice
        {
            get { return _distributionprice; }
            set { _distributionprice = value; }
        }
        /// <summary>
        /// 是否改变价格的状态
        /// </summary>
        private bool _ispromotionedchangeprice;
        public bool IsPromotionedChangePrice
        {
            get { return _ispromotionedchangeprice; }
            set { _ispromotionedchangeprice = value; }
        }
        /// <summary>
        /// liveid
        /// </summary>
        private long _liveid;
        public long LiveId
        {
            get { return _liveid; }
            set { _liveid = value; }
        }
        public string LiveIdStr
        {
            get
            {
                return LiveId.ToString();
            }
        }
        /// <summary>
        /// 单位装载费
        /// </summary>
        private decimal _unitloadingfee;
        public decimal UnitLoadingFee
        {
            get { return _unitloadingfee; }
            set { _unitloadingfee = value; }
        }
        /// <summary>
        /// 微商城店铺附属库主键ID
        /// </summary>
        private long _wid;
        public long WId
        {
            get { return _wid; }
            set { _wid = value; }
        }
        public string WIdStr
        {
            get
            {
                return WId.ToString();
            }
        }
        /// <summary>
        /// 下单时的成本价
        /// </summary>
        private decimal _ordercostprice;
        /// <summary>
        /// A separate value from the CostPrice auto-property, and neither is copied into the other.
        /// </summary>
        public decimal OrderCostPrice
        {
            get { return _ordercostprice; }
            set { _ordercostprice = value; }
        }
        /// <summary>
        /// 下单时分销的比例
        /// </summary>
        private decimal _procommissionpercent;
        /// <summary>
        /// A plain decimal. Whether 5 or 0.05 stands for five percent is decided by the code that
        /// fills and reads it.
        /// </summary>
        public decimal ProCommissionPercent
        {
            get { return _procommissionpercent; }
            set { _procommissionpercent = value; }
        }
        #endregion
        #endregion

    }
}
