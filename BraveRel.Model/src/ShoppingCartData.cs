/*
 * Represents one line of a customer's shopping cart: the product, quantity and unit, prices before
 * and after each kind of promotion, presale details, display text and custom spec choices. Almost
 * every member is a plain stored value that outside code fills in. The derived members are the Str
 * properties, DicCustomSpec, which parses CustomSpecs, and the two presale timestamps, which turn
 * PresellStartTime and PresellEndTime into milliseconds since the Unix epoch. The price fields are
 * independent: setting one never updates another, so callers must keep ProductPrice, OldPrice,
 * ProductPriceChangePrice, the sums and the discount totals consistent themselves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
namespace BraveRel.Model
{
    ///<summary>
    /// ShoppingCartData：实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>    
    [Serializable()]
    public class ShoppingCartData
    {
        /// <summary>
        /// Guid.Empty until set and kept separate from CustomerId; neither is derived from the
        /// other.
        /// </summary>
        public Guid ProductCustomerId
        {
            get { return _productCustomerId; }
            set { _productCustomerId = value; }
        }
        /// <summary>
        /// Stored as given; CouponPrice is not subtracted from any other price inside this class.
        /// </summary>
        public decimal CouponPrice
        {
            get { return _couPonPrice; }
            set { _couPonPrice = value; }
        }
        /// <summary>
        /// 销售预售Id
        /// </summary>
        public long SalesPresellId { get; set; }
        public string SalesPresellIdStr
        {
            get
            {
                return this.SalesPresellId.ToString();
            }
        }
        /// <summary>
        /// 是否参与客户促销
        /// </summary>
        public bool IsParticipatePromotion
        {
            get { return _isParticipatePromotion; }
            set { _isParticipatePromotion = value; }
        }
        /// <summary>
        /// 最小单位换算值
        /// </summary>
        public string MinUnitConvertValue
        {
            // The conversion value is text, not a number, so any arithmetic on it happens after
            // the caller parses it; null until set.
            get { return _minUnitConvertValue; }
            set { _minUnitConvertValue = value; }
        }
        /// <summary>
        /// 是否最小单位
        /// </summary>
        public bool IsMinUnit
        {
            get { return _isMinUnit; }
            // Stored apart from UnitId; nothing checks that the chosen unit is the minimum one
            // when this flag is true.
            set { _isMinUnit = value; }
        }
        /// <summary>
        /// 单位列表
        /// </summary>
        public List<UnitData> UnitList
        {
            // Has no initializer, so UnitList reads as null until a list is assigned.
            get { return _unitList; }
            set { _unitList = value; }
        }
        /// <summary>
        /// 是否选择
        /// </summary>
        public bool IsSelect
        {
            // Defaults to false, so a new line counts as unselected until set.
            get { return _isSelect; }
            set { _isSelect = value; }
        }
        /// <summary>
        /// 是否同类加购不到内容商品（客户端问题导致）
        /// </summary>
        public bool IsOneMore
        {
            get { return _isOneMore; }
            set { _isOneMore = value; }
        }
        /// <summary>
        /// 促销规则对应的信息
        /// </summary>
        public PromotionRuleData PromotionRuleData
        {
            // PromotionRuleData and OrderPromotionRuleData are separate slots, both null until
            // set, so readers must check them before dereferencing.
            set { this._promotionRuleData = value; }
            get
            {
                return _promotionRuleData;
            }
        }
        /// <summary>
        /// 满额赠规则对应的信息
        /// </summary>
        public PromotionRuleData OrderPromotionRuleData
        {
            set { this._orderPromotionRuleData = value; }
            get
            {
                return _orderPromotionRuleData;
            }
        }
        /// <summary>
        /// 多用于避免重复选取礼物
        /// </summary>
        public bool IsSelectGift
        {
            // A plain flag; nothing in this class reads it when gifts are chosen.
            get { return _isSelectGift; }
            set { _isSelectGift = value; }
        }

        /// <summary>
        /// 检查的促销类型标识 如果没有效果该字段则为空
        /// </summary>
        public string PromotionCheck
        {
            // Starts as null rather than empty, so string.IsNullOrEmpty covers both an unset value
            // and a cleared one.
            get { return _promotionCheck; }
            set { _promotionCheck = value; }
        }
        /// <summary>
        /// 产品参与的促销类型标识
        /// </summary>
        public string ProductPromotionflag
        {
            get { return _productPromotionflag; }
            set { _productPromotionflag = value; }
        }
        /// <summary>
        /// 固定名称products表product_category的对应名称
        /// </summary>
        public string CategoryName
        {
            get { return _categorName; }
            set { _categorName = value; }
        }

        #region 扩展字段，用于界面显示
        public string PName
        {
            get { return pName; }
            set { pName = value; }
        }

        public decimal MarkPrice
        {
            get { return markPrice; }
            set { markPrice = value; }
        }

        public string LabelContent
        {
            get { return labelContent; }
            set { labelContent = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string UnitName
        {
            get { return unitName; }
            set { unitName = value; }
        }

        public string BrandName
        {
            get { return brandName; }
            set { brandName = value; }
        }

        public string CustomerName
        {
            get { return customerName; }
            set { customerName = value; }
        }

        public string SaveImgName
        {
            get { return saveImgName; }
            set { saveImgName = value; }
        }

        /// <summary>
        /// An auto-property separate from SaveImgName; the class does not build this value from the
        /// stored image name.
        /// </summary>
        public string ImgNameUrl
        {
            get;
            set;
        }
        /// <summary>
        /// 活动名称
        /// </summary>
        public string RuleName
        {
            get { return ruleName; }
            set { ruleName = value; }
        }
        /// <summary>
        /// 商品规格
        /// </summary>
        public string SpeName
        {
            get { return speName; }
            set { speName = value; }
        }

        /// <summary>
        /// 变价前价格
        /// </summary>
        public decimal OldPrice
        {
            get { return oldPrice; }
            set { oldPrice = value; }
        }

        /// <summary>
        /// 满减送赠送产品（赠送产品优惠后的价格为0）
        /// </summary>
        public List<View_OrderPromotion> OrderPromotion
        {
            get { return orderPromotion; }
            set { orderPromotion = value; }
        }

        /// <summary>
        /// 活动减免的价格
        /// </summary>
        public decimal TotalDiscountPrice
        {
            // Stored, not computed as OldSumPrice minus NewSumPrice, so the two can drift apart
            // unless the caller updates both.
            get { return totalDiscountPrice; }
            set { totalDiscountPrice = value; }
        }

        /// <summary>
        /// 已经修改价格
        /// </summary>
        public bool IsPromotionedChangePrice
        {
            // This flag and ProductPriceChangePrice are set separately. Nothing here clears the
            // price when the flag is false, so readers should check the flag first.
            get { return _isPromotionedChangePrice; }
            set { _isPromotionedChangePrice = value; }
        }

        /// <summary>
        /// 修改后的价格
        /// </summary>
        public decimal ProductPriceChangePrice
        {
            get { return _productPriceChangePrice; }
            set { _productPriceChangePrice = value; }
        }

        /// <summary>
        /// 原价
        /// </summary>
        public decimal ProductPrice
        {
            // The setter only stores the value; it does not recompute OldSumPrice, NewSumPrice or
            // any discount from it.
            get { return _productPrice; }
            set
            {
                _productPrice = value;
            }
        }

        /// <summary>
        /// 同品捆绑价格
        /// </summary>
        public decimal ProductCombinedPrice
        {
            get { return _productCombinedPrice; }
            set { _productCombinedPrice = value; }
        }

        /// <summary>
        /// 捆绑价格
        /// </summary>
        public decimal CombinedPrice
        {
            get { return _combinedPrice; }
            set { _combinedPrice = value; }
        }

        /// <summary>
        /// 分销价格
        /// </summary>
        public decimal DistributionPrice
        {
            // ProductCombinedPrice, CombinedPrice and DistributionPrice are alternative prices
            // held side by side; this class never chooses which one applies.
            get { return _distributionPrice; }
            set { _distributionPrice = value; }
        }

        /// <summary>
        /// 促销前总价
        /// </summary>
        public decimal OldSumPrice
        {
            // OldSumPrice and NewSumPrice are stored totals. The class never multiplies Count by a
            // price to fill them, so after Count changes they keep their old values until
            // reassigned.
            get { return _oldSumPrice; }
            set { _oldSumPrice = value; }
        }

        /// <summary>
        /// 促销后的总价
        /// </summary>
        public decimal NewSumPrice
        {
            get { return _newSumPrice; }
            set { _newSumPrice = value; }
        }

        /// <summary>
        /// 满赠活动---修改价格
        /// </summary>
        public bool IsOrderParticipatePromotion
        {
            // IsOrderParticipatePromotion, ProductPromotionOrderPrice and PromotionOrderPrice
            // belong to the full-amount gift promotion and are set apart from the item-level
            // promotion fields above.
            get { return _isOrderParticipatePromotion; }
            set { _isOrderParticipatePromotion = value; }
        }

        /// <summary>
        ///满赠活动后的价格
        /// </summary>
        public decimal ProductPromotionOrderPrice
        {
            get { return _productPromotionOrderPrice; }
            set { _productPromotionOrderPrice = value; }
        }

        /// <summary>
        /// 满赠活动减免的价格
        /// </summary>
        public decimal PromotionOrderPrice
        {
            get { return _promotionOrderPrice; }
            set { _promotionOrderPrice = value; }
        }

        /// <summary>
        /// 专用于满额赠的参与活动的集合
        /// </summary>
        public string OrderProName
        {
            // A single string holding promotion names as the filling code joins them; no separator
            // is defined here.
            get { return orderProName; }
            set { orderProName = value; }
        }
        /// <summary>
        /// 级别信息
        /// </summary>
        public Product_level_mid Product_leve
        {
            set { this.product_leve = value; }
            get
            {
                return product_leve;
            }
        }

        /// <summary>
        /// 产品编码
        /// </summary>
        public string ProductCode
        {
            get { return productCode; }
            set { productCode=value; }
        }

        /// <summary>
        /// 是否赠品
        /// </summary>
        public bool IsGift
        {
            // Defaults to false through its field initializer; the class does not zero any price
            // when this flag is true.
            get { return isGift; }
            set { isGift = value; }
        }

        /// <summary>
        /// 产品型号
        /// </summary>
        public string ModleNum
        {
            get { return modleNum; }
            set { modleNum = value; }
        }

        /// <summary>
        /// 是否允许选择收货日期
        /// </summary>
        public bool IsAllowReceiveTime
        {
            get { return isAllowReceiveTime; }
            set { isAllowReceiveTime = value; }
        }

        /// <summary>
        /// Separate from SpeName and from CustomSpecs; nothing here builds it from either.
        /// </summary>
        public string SpecsName { get; set; }

        /// <summary>
        /// Parses CustomSpecs, a comma-separated list of key:value pairs, into a new dictionary on
        /// every read; changes made to the returned dictionary are not written back.
        /// </summary>
        public Dictionary<long, long> DicCustomSpec
        {
            get { 

                // Built fresh each time, so a null or empty CustomSpecs yields an empty dictionary
                // rather than null.
                Dictionary<long,long> dic=new Dictionary<long, long>();

                if (!string.IsNullOrEmpty(CustomSpecs))
                {
                    string[] specList = CustomSpecs.Split(',');
                    foreach (var spec in specList)
                    {
                        var kv = spec.Split(':');
                        // Pieces without exactly one colon are skipped, for example "5" or
                        // "1:2:3".
                        if (kv.Length == 2)
                        {
                            long key = 0, val = 0;
                            long.TryParse(kv[0], out key);
                            long.TryParse(kv[1], out val);
                            // TryParse leaves 0 on failure, so non-numeric parts and values of 0
                            // or less are both dropped; for "3:7,x:2,4:0" only 3 maps to 7.
                            if (key > 0 && val > 0)
                            {
                                // When a key repeats, the first pair wins: "3:7,3:9" gives 3
                                // mapped to 7. Without this check, Add would throw on the
                                // duplicate key.
                                if (!dic.ContainsKey(key))
                                {
                                    dic.Add(key, val); 
                                }
                            }
                        }
                    }
                }

                return dic;
            }
        }

        public bool IsReplaceSpec { get; set; }

        public bool IsUnEnable { get; set; }

        /// <summary>
        /// 搬运费
        /// </summary>
        public decimal LoadingFee { get; set; }

        /// <summary>
        /// 搬运费
        /// </summary>
        public decimal TotalLoadingFee { get; set; }
        /// <summary>
        /// ShopAffidataId and ShopName are stored apart; nothing here looks up the name from the
        /// id.
        /// </summary>
        public Guid ShopAffidataId { get; set; }

        public string ShopName { get; set; }

        /// <summary>
        /// 预售-产品参与活动
        /// 1-参与
        /// 0-不参与
        /// </summary>
        public bool IsSalesPresell { get; set; }

        /// <summary>
        /// 预售-已活动结束售罄
        /// </summary>
        public bool IsSoldOut { get; set; }

        /// <summary>
        /// 预售-活动结束时间
        /// </summary>
        public DateTime PresellEndTime { get; set; }

        /// <summary>
        /// 预售-结束时间（时间戳）
        /// </summary>
        public string PresellEndTimeStamp
        {
            // Returns PresellEndTime as milliseconds since the Unix epoch, measured in the
            // machine's local time zone.
            get
            {
                // The epoch is built with unspecified kind, which TimeZone.ToLocalTime treats as
                // UTC and shifts to local time. DateTime subtraction ignores Kind, so
                // PresellEndTime is taken as a local time.
                DateTime dt = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                // The cast applies to TotalSeconds before the multiply, so fractional seconds are
                // cut toward zero first: 12.9 seconds after the epoch gives "12000", and 0.5
                // seconds before it gives "0". An unset PresellEndTime (DateTime.MinValue) gives a
                // large negative number.
                long tick = (long)(this.PresellEndTime - dt).TotalSeconds * 1000;
                return tick.ToString();
            }
        }

        /// <summary>
        /// 预售-活动开始结束时间
        /// </summary>
        public DateTime PresellStartTime { get; set; }

        /// <summary>
        /// 预售活动状态  待开始 0 进行中  1已结束 2
        /// </summary>
        public int PresellState
        {
            // Defaults to -1 through its backing field, a value outside the 0, 1 and 2 listed
            // above, so a line that was never given a state reads as neither.
            set { _PresellState = value; }
            get { return _PresellState; }
        }

        /// <summary>
        /// 预售-开始时间（时间戳）
        /// </summary>
        public string PresellStartTimeStamp
        {
            get
            {
                // Same conversion as PresellEndTimeStamp, applied to PresellStartTime, with the
                // same whole-second truncation and local-time assumption.
                DateTime dt = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                long tick = (long)(this.PresellStartTime - dt).TotalSeconds * 1000;
                return tick.ToString();
            }
        }

        /// <summary>
        /// 预售-通知方式
        /// </summary>
        public int PresellType { get; set; }

        /// <summary>
        /// 预售-警示教育
        /// </summary>
        public string SecondKillPointWarning
        {
            // Starts as empty text rather than null.
            set { _SecondKillPointWarning = value; }
            get { return _SecondKillPointWarning; }
        }

        public bool IsAcross { get; set; }

        #endregion

        #region Model
        private long _id;
        private Guid _customerid;
        private long _productid;
        /// <summary>
        /// Count and UnitCount are both decimal and stored apart. Conversion is a stored ratio;
        /// nothing in the class multiplies UnitCount by Conversion to check or fill Count.
        /// </summary>
        private decimal _count;
        private DateTime _createtime;
        private bool _release;
        private int _sortnumber;
        private long _unitid;
        private decimal _unitcount;
        private decimal _conversion;
        private string _remark;
        private string _customspecs;
        private long _liveid;
        /// <summary>
        /// These are the only list and object fields given starting instances, so OrderPromotion
        /// and Product_leve can be read on a new line without a null check; assigning null replaces
        /// them.
        /// </summary>
        private List<View_OrderPromotion> orderPromotion = new List<View_OrderPromotion>();
        private Product_level_mid product_leve=new Product_level_mid();



        /// <summary>
        /// 编号
        /// </summary>
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }
        public string IdStr
        {
            get
            {
                return this.Id.ToString();
            }
        }
        /// <summary>
        /// 所属企业编号
        /// </summary>
        public Guid CustomerId
        {
            set { _customerid = value; }
            get { return _customerid; }
        }
        /// <summary>
        /// 产品编号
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
                return this.ProductId.ToString();
            }
        }        
        /// <summary>
        /// 数量
        /// </summary>
        public decimal Count
        {
            set { _count = value; }
            get { return _count; }
        }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        /// <summary>
        /// 是否有效
        /// </summary>
        public bool Release
        {
            set { _release = value; }
            get { return _release; }
        }
        /// <summary>
        /// 排序
        /// </summary>
        public int SortNumber
        {
            set { _sortnumber = value; }
            get { return _sortnumber; }
        }
        /// <summary>
        /// 单位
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
                return this.UnitId.ToString();
            }
        }
        /// <summary>
        /// 单位数量
        /// </summary>
        public decimal UnitCount
        {
            set { _unitcount = value; }
            get { return _unitcount; }
        }
        /// <summary>
        /// 装换比率
        /// </summary>
        public decimal Conversion
        {
            set { _conversion = value; }
            get { return _conversion; }
        }
        /// <summary>
        /// 备注留言
        /// </summary>
        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }

        /// <summary>
        /// 定制规格值
        /// </summary>
        public string CustomSpecs
        {
            // Raw text that DicCustomSpec parses on each read, so storing a new value changes the
            // next DicCustomSpec result.
            set { _customspecs = value; }
            get { return _customspecs; }
        }
        /// <summary>
        /// 直播ID
        /// </summary>
        public long LiveId
        {
            // 0 until set, in which case LiveIdStr reads "0".
            set { _liveid = value; }
            get { return _liveid; }
        }
        public string LiveIdStr
        {
            get
            {
                return this.LiveId.ToString();
            }
        }
        private Guid _productCustomerId;
        private decimal _couPonPrice;
        private bool _isParticipatePromotion;
        private string _minUnitConvertValue;
        private bool _isMinUnit;
        private List<UnitData> _unitList;
        private bool _isSelect;
        private bool _isOneMore;
        private PromotionRuleData _promotionRuleData;
        private PromotionRuleData _orderPromotionRuleData;
        private bool _isSelectGift;
        private bool _isPromotionedChangePrice;
        private decimal _productPriceChangePrice;
        private decimal _productPrice;
        private decimal _productCombinedPrice;
        private decimal _combinedPrice;
        private decimal _distributionPrice;
        private decimal _oldSumPrice;
        private decimal _newSumPrice;
        private bool _isOrderParticipatePromotion;
        private decimal _productPromotionOrderPrice;
        private decimal _promotionOrderPrice;
        private string _promotionCheck;
        private string _productPromotionflag;
        private bool isAllowReceiveTime;
        private string pName;
        private string modleNum;
        private decimal markPrice = 0;
        private string labelContent;
        private string description;
        private string unitName;
        private string brandName;
        private string customerName;
        private string saveImgName;
        private string productCode;
        private string _categorName;
        private bool isGift = false; //是否赠品
        private decimal totalDiscountPrice = 0;
        private decimal oldPrice = 0;
        private string speName;
        private string orderProName;
        private string ruleName;
        private int _PresellState = -1;
        private string _SecondKillPointWarning = string.Empty;
        #endregion



    }
}
