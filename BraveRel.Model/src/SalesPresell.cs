/*
 * Holds one sales activity for a single product as a serializable mutable object that combines
 * stored fields, DataAnnotations validation attributes and read-only properties computed on every
 * read. The quantity chain runs SaleQty, then SoldPercent, then isSoldOut; each reads the one
 * before, and all depend only on State, TotalNumber and VirtualQty. strConversion builds a
 * unit-conversion label from isAllUnit and the three unit slots. Many display strings are plain
 * settable properties that are not derived from their matching stored fields. Nothing is cached,
 * so no call order is needed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// 预售
    /// </summary>
    [Serializable]
    public class SalesPresell
    {
        
        /// <summary>
        /// A new instance starts with State 0, Type 0 and all quantities zero. Until State is set,
        /// SaleQty simply returns TotalNumber and SoldPercent returns 0.
        /// </summary>
        private long _id;
        
        private Guid _manufacturersid;
        private string _title;
        private long _productid;
        private long _unitid;
        private decimal _conversion;
        private DateTime _starttime;
        private DateTime _endtime;
        private decimal _presellprice;
        private int _opentype;
        private bool _isopen;
        private string _levelids;
        private string _attributionareaids;
        private string _customerids;
        private DateTime _prevuetime;
        /// <summary>
        /// Of these four quantities, only TotalNumber and VirtualQty feed the computed properties
        /// below. SoldQty and BrushesQty are stored but read by nothing in this class.
        /// </summary>
        private decimal _totalnumber;
        private decimal _soldqty;
        private decimal _brushesqty;
        private decimal _virtualqty;
        private decimal _minordercount;
        private decimal _maxordercount;
        private int _paymentmethod;
        private decimal _earnestmoney;
        private int _tailingperiod;
        private bool _isrefundable;
        private int _deliverydays;
        private int _state;
        private int _applyto;
        private int _type;
        private DateTime _createtime;
        private string _creator;
        private DateTime _updatetime;
        private string _verifier;
        private DateTime _verifierdate;
        private DateTime _shipmentsstarttime;
        private DateTime _shipmentsendtime;
        private int _orderindex;
        private int _autocanceltype;
        private bool _isacross;
        private int _isagencyopen;
        private string _agencyids;
        private int _pointthreshold;
        private string _customerscope;
        private decimal _marketprice;
        /// <summary>
        /// id
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 获取Id(string类型)
        /// </summary>
        public string IdStr
        {
            // Recomputed from Id on each read, so it follows any later change to Id; there is no
            // setter.
            get
            {
                return this.Id.ToString();
            }
        }

        /// <summary>
        /// 厂商id
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        /// <summary>
        /// 活动标签
        /// </summary>
        [Required(ErrorMessage = "活动标签不能为空")]
        [StringLength(5, ErrorMessage = "活动标签长度有误", MinimumLength = 2)]
        public string Title
        {
            // For Title, [Required] rejects null, empty or whitespace-only text by default, and
            // StringLength allows 2 to 5 characters. So "ab" passes and a six-character title
            // fails.
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// 参与的促销商品id
        /// </summary>
        public long ProductId
        {
            get { return _productid; }
            set { _productid = value; }
        }

        /// <summary>
        /// 获取ProductId(string类型)
        /// </summary>
        public string ProductIdStr
        {
            get
            {
                return this.ProductId.ToString();
            }
        }

        
        public long UnitId
        {
            get { return _unitid; }
            set { _unitid = value; }
        }

        
        public string UnitIdStr
        {
            get
            {
                return this.UnitId.ToString();
            }
        }

        
        public decimal Conversion
        {
            // Conversion matters only to strConversion, which ignores it unless it is above 1 and
            // then prints it with two decimals.
            get { return _conversion; }
            set { _conversion = value; }
        }

        /// <summary>
        /// 活动开始时间
        /// </summary>
        public DateTime StartTime
        {
            get { return _starttime; }
            set { _starttime = value; }
        }

        /// <summary>
        /// 活动结束时间
        /// </summary>
        public DateTime EndTime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }

        /// <summary>
        /// 预售金额
        /// </summary>
        [Required(ErrorMessage = "预售价格不能为空")]
        [RegularExpression("^[0-9]+(.[0-9]{1,5})?$", ErrorMessage = "预售价格输入有误")]
        public decimal PresellPrice
        {
            // The pattern is checked against the price turned into text. A whole number passes,
            // and up to five digits are allowed after the separator, so 1.234567 fails for having
            // six. A negative price also fails because the pattern allows no sign.
            get { return _presellprice; }
            set { _presellprice = value; }
        }

        /// <summary>
        /// 开团方式 （0.手动开团 1.自动开团）
        /// </summary>
        public int OpenType
        {
            get { return _opentype; }
            set { _opentype = value; }
        }

        /// <summary>
        /// 是否开启开团（0：关闭 1.开启）
        /// </summary>
        public bool IsOpen
        {
            get { return _isopen; }
            set { _isopen = value; }
        }
        
        public string LevelIds
        {
            get { return _levelids; }
            set { _levelids = value; }
        }

        public string AttributionAreaIds
        {
            get { return _attributionareaids; }
            set { _attributionareaids = value; }
        }

        public string CustomerIds
        {
            get { return _customerids; }
            set { _customerids = value; }
        }

        /// <summary>
        /// 预计发售时间
        /// </summary>
        public DateTime PrevueTime
        {
            get { return _prevuetime; }
            set { _prevuetime = value; }
        }

        /// <summary>
        /// 预售商品数量
        /// </summary>
        [Required(ErrorMessage = "预售数量不能为空")]
        [RegularExpression("^[0-9]+(.[0-9]{5})?$", ErrorMessage = "预售数量输入有误")]
        public decimal TotalNumber
        {
            // This pattern accepts a whole number or one with exactly five digits after the
            // separator. So 12 and 12.00000 pass, while 12.5 fails because a decimal prints with
            // its own scale. BrushesQty and DeliveryDays use the same pattern.
            get { return _totalnumber; }
            set { _totalnumber = value; }
        }

        /// <summary>
        /// 已预售商品数量
        /// </summary>
        public decimal SoldQty
        {
            get { return _soldqty; }
            set { _soldqty = value; }
        }

        /// <summary>
        /// 刷单量
        /// </summary>
        [Required(ErrorMessage = "凑单数量不能为空")]
        [RegularExpression("^[0-9]+(.[0-9]{5})?$", ErrorMessage = "凑单数量输入有误")]
        public decimal BrushesQty
        {
            get { return _brushesqty; }
            set { _brushesqty = value; }
        }

        /// <summary>
        /// 预售关闭时虚拟预售数量
        /// </summary>
        public decimal VirtualQty
        {
            get { return _virtualqty; }
            set { _virtualqty = value; }
        }

        /// <summary>
        /// 客户应购数量(最小数量)
        /// </summary>
        [RegularExpression("^[1-9][0-9]*(.[0-9]{5})?$", ErrorMessage = "起订数量输入有误")]
        public decimal MinOrderCount
        {
            // The first digit must be 1 to 9, so 0, negatives and values below one such as 0.50000
            // fail; MaxOrderCount uses the same pattern. The class does not check that
            // MinOrderCount is at most MaxOrderCount.
            get { return _minordercount; }
            set { _minordercount = value; }
        }

        /// <summary>
        /// 每个客户限购数量（最大数量）
        /// </summary>
        [RegularExpression("^[1-9][0-9]*(.[0-9]{5})?$", ErrorMessage = "限购数量输入有误")]
        public decimal MaxOrderCount
        {
            get { return _maxordercount; }
            set { _maxordercount = value; }
        }

        /// <summary>
        /// 支付方式(0.全额 1.定金 2.定金抵现 3.货到付款 4.定金转全款)
        /// </summary>
        public int PaymentMethod
        {
            get { return _paymentmethod; }
            set { _paymentmethod = value; }
        }

        /// <summary>
        /// 定金金额
        /// </summary>
        public decimal EarnestMoney
        {
            get { return _earnestmoney; }
            set { _earnestmoney = value; }
        }

        /// <summary>
        /// 尾款时间
        /// </summary>
        public int TailingPeriod
        {
            get { return _tailingperiod; }
            set { _tailingperiod = value; }
        }

        /// <summary>
        /// 是否退换货
        /// </summary>
        public bool IsRefundable
        {
            get { return _isrefundable; }
            set { _isrefundable = value; }
        }

        /// <summary>
        /// 获取IsRefundable(string类型)
        /// </summary>
        public string IsRefundableStr
        {
            get
            {
                // Gives "True" or "False" with a capital first letter, as bool.ToString does, and
                // has no setter.
                return this.IsRefundable.ToString();
            }
        }

        /// <summary>
        /// 发货期限
        /// </summary>
        [Required(ErrorMessage = "发货期限不能为空")]
        [RegularExpression("^[0-9]+(.[0-9]{5})?$", ErrorMessage = "发货期限输入有误")]
        public int DeliveryDays
        {
            // DeliveryDays is an int, whose text never has a fraction, so only the whole-number
            // branch of the pattern can match, and any negative value fails.
            get { return _deliverydays; }
            set { _deliverydays = value; }
        }

        /// <summary>
        /// 状态(0.未审核 1.已通过 2.已结束 3.已取消)
        /// </summary>
        public int State
        {
            // Only the test State == 0 matters to the computed quantities below; every other value
            // takes the same path there.
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// 1.经销商h5
        /// </summary>
        public int ApplyTo
        {
            get { return _applyto; }
            set { _applyto = value; }
        }

        /// <summary>
        /// 1.预售2.拼团3.秒杀
        /// </summary>
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }

        
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        public string Creator
        {
            get { return _creator; }
            set { _creator = value; }
        }

        
        public DateTime UpdateTime
        {
            get { return _updatetime; }
            set { _updatetime = value; }
        }

       
        public string Verifier
        {
            get { return _verifier; }
            set { _verifier = value; }
        }

        public DateTime VerifierDate
        {
            get { return _verifierdate; }
            set { _verifierdate = value; }
        }

        /// <summary>
        /// 发货开始时间
        /// </summary>
        public DateTime ShipmentsStartTime
        {
            get { return _shipmentsstarttime; }
            set { _shipmentsstarttime = value; }
        }

        /// <summary>
        /// 发货结束时间
        /// </summary>
        public DateTime ShipmentsEndTime
        {
            get { return _shipmentsendtime; }
            set { _shipmentsendtime = value; }
        }

        /// <summary>
        /// 排序时间
        /// </summary>
        public int OrderIndex
        {
            get { return _orderindex; }
            set { _orderindex = value; }
        }

        /// <summary>
        /// 自动取消
        /// </summary>
        public int AutoCancelType
        {
            get { return _autocanceltype; }
            set { _autocanceltype = value; }
        }

        /// <summary>
        /// 是否跨级可见
        /// </summary>
        public bool IsAcross
        {
            get { return _isacross; }
            set { _isacross = value; }
        }

        /// <summary>
        /// 代理商是否可用
        /// </summary>
        public int IsAgencyOpen
        {
            get { return _isagencyopen; }
            set { _isagencyopen = value; }
        }

        /// <summary>
        /// 停用代理商
        /// </summary>
        public string AgencyIds
        {
            get { return _agencyids; }
            set { _agencyids = value; }
        }

        /// <summary>
        /// 积分门槛
        /// </summary>
        [RegularExpression("^[0-9]*$", ErrorMessage = "积分门槛输入有误")]
        public int PointThreshold
        {
            // The pattern allows digits only, so zero and any positive int pass and negatives
            // fail.
            get { return _pointthreshold; }
            set { _pointthreshold = value; }
        }

        public string CustomerScope
        {
            get { return _customerscope; }
            set { _customerscope = value; }
        }

        /// <summary>
        /// 获取SaleQty 销售数量
        /// </summary>
        public decimal SaleQty
        {
            get
            {
                // With State 0, the full TotalNumber is returned, even if it is negative.
                // Otherwise the result is TotalNumber minus VirtualQty, clamped at zero:
                // TotalNumber 100 and VirtualQty 30 give 70, while VirtualQty 120 gives 0 rather
                // than -20.
                if (this.State == 0)
                {
                    return this.TotalNumber;
                }
                else
                {
                    if ((this.TotalNumber - this.VirtualQty) > 0)
                        return (this.TotalNumber - this.VirtualQty);
                    else
                        return 0;
                }
            }
        }

        /// <summary>
        /// 获取SoldPercent 销售百分比 （默认返回0，售罄返回100）
        /// </summary>
        public decimal SoldPercent
        {
            get
            {
                // Returns a value from 0 to 100 built from VirtualQty, not SoldQty. State 0, or
                // VirtualQty of zero or less, gives 0. When SaleQty is 0, meaning VirtualQty has
                // reached TotalNumber, it gives 100. That check comes before the division, so the
                // division runs only when VirtualQty is positive and TotalNumber exceeds it, which
                // means TotalNumber is never zero there.
                if (this.State == 0)
                {
                    return 0;
                }
                else
                {
                    if (this.VirtualQty <= 0)
                        return 0;
                    else
                    {
                        if (this.SaleQty <= 0)
                            return 100;

                        else
                        {
                            // Ratios above 0.99 are held at 99, so 100 appears only on the
                            // sold-out branch. VirtualQty 99.5 of TotalNumber 100 gives 99, and 30
                            // of 100 gives 30. The result is not rounded, so 1 of 3 gives 33.33…
                            if (this.VirtualQty / this.TotalNumber > 0.99m)
                                return 99;
                            else
                                return ((this.VirtualQty / this.TotalNumber) * 100m);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 市场价格
        /// </summary>
        public decimal MarketPrice
        {
            get { return _marketprice; }
            set { _marketprice = value; }
        }



        /// <summary>
        /// StateValue is stored text with no link to State; changing State does not update it.
        /// </summary>
        private string _stateValue;
        public string StateValue
        {
            get { return _stateValue; }
            set { _stateValue = value; }
        }

        /// <summary>
        /// 获取TypeValue (类型名称)
        /// </summary>
        public string TypeValue
        {
            get
            {
                string typeValue = string.Empty;
                // Type 1 and type 3 map to their labels; every other value, 2 included, leaves the
                // empty string.
                switch (this.Type)
                {
                    case 1:
                        typeValue = "预售";
                        break;
                    case 3:
                        typeValue = "秒杀";
                        break;


                }
                return typeValue;
            }
        }

        /// <summary>
        /// OrderQty and ShareCount are plain settable ints that no computed property in this class
        /// reads.
        /// </summary>
        public int OrderQty { get; set; }
        public int ShareCount { get; set; }

        /// <summary>
        /// 获取自动取消时间（已支付后,发起团多长时间未成功则取消）（2小时）
        /// </summary>
        public int AutoCancelTime
        {
            get
            {
                // A constant 2 with no setter, so every instance reports the same value.
                return 2;
            }
        }

        /// <summary>
        /// 获取isSoldOut 判断是否客户端显示已经售罄
        /// </summary>
        public bool isSoldOut
        {
            get
            {
                // True only when SoldPercent takes its 100 branch: State is not 0, VirtualQty is
                // above 0, and VirtualQty is at least TotalNumber. Any smaller ratio yields at
                // most 99, so that item is not shown as sold out.
                if (this.SoldPercent == 100)
                { return true; }
                else
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// 限购数量展示1
        /// </summary>
        public decimal maxOrderCountShow { get; set; }

        /// <summary>
        /// 商品类型
        /// </summary>
        public string ModelNum { get; set; }

        /// <summary>
        /// 装卸费（分）
        /// </summary>
        public decimal LoadingFee { get; set; }
        /// <summary>
        /// 是否为拥有规格的商品
        /// </summary>
        public bool isAllUnit
        {
            // True when any of the three unit flags is set; with all three false, strConversion
            // returns the empty string.
            get { return (this.IsUnit0 || this.IsUnit1 || this.IsUnit2); }
        }

        public string strConversion
        {
            get
            {
                // The label is built only for a product with units and a Conversion above 1; a
                // Conversion of exactly 1 or less yields the empty string.
                if (this.isAllUnit == true && this.Conversion > 1)
                {
                    string conversionStr = "";
                    string unitName = "";

                    // UnitId is matched against the slots in the order 0, 1, 2, so if two slots
                    // share an id the earlier one wins. Matching slot 0, or no slot at all,
                    // returns the empty string, because the label expresses the selected unit in
                    // terms of unit 0.
                    if (this.Unit0Id == this.UnitId)
                    { return ""; }
                    else if (this.Unit1Id == this.UnitId)
                    { unitName = UnitName1; }
                    else if (this.Unit2Id == this.UnitId)
                    { unitName = UnitName2; }
                    else { return ""; }

                    conversionStr = this.Conversion.ToString("0.00");
                    // For example, UnitName1 "box", UnitName0 "can" and Conversion 24 give
                    // "(1box=24.00can)". The number is formatted with the current culture, so the
                    // decimal separator can differ.
                    return $"(1{unitName}={conversionStr}{this.UnitName0})";
                }
                else { return ""; }
            }
        }
        /// <summary>
        /// 默认计量单位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 启用计量单位
        /// </summary>
        public bool IsUnit0
        {
            get { return _isunit0; }
            set { _isunit0 = value; }
        }

        
        /// <summary>
        /// 默认计量单位ID
        /// </summary>
        public long Unit0Id
        {
            get { return _unit0id; }
            set { _unit0id = value; }
        }

        public string UnitName0
        {
            get { return _unitname0; }
            set { _unitname0 = value; }
        }

        public bool IsUnit1
        {
            get { return _isunit1; }
            set { _isunit1 = value; }
        }

        
        public long Unit1Id
        {
            get { return _unit1id; }
            set { _unit1id = value; }
        }

        public string UnitName1
        {
            get { return _unitname1; }
            set { _unitname1 = value; }
        }

        public bool IsUnit2
        {
            get { return _isunit2; }
            set { _isunit2 = value; }
        }

        
        public long Unit2Id
        {
            get { return _unit2id; }
            set { _unit2id = value; }
        }

        public string UnitName2
        {
            get { return _unitname2; }
            set { _unitname2 = value; }
        }

        /// <summary>
        /// 默认单位换算
        /// </summary>
        public decimal Conversion0
        {
            get { return _conversion0; }
            set { _conversion0 = value; }
        }

        /// <summary>
        /// 单位1换算
        /// </summary>
        public decimal Conversion1
        {
            get { return _conversion1; }
            set { _conversion1 = value; }
        }

        /// <summary>
        /// 单位2换算
        /// </summary>
        public decimal Conversion2
        {
            get { return _conversion2; }
            set { _conversion2 = value; }
        }

        
        /// <summary>
        /// These unit fields start at false, 0 and null, so a new instance has isAllUnit false. The
        /// default UnitId of 0 also equals the default Unit0Id, which would send strConversion down
        /// its empty-string path.
        /// </summary>
        private bool _isunit0;
        private long _unit0id;
        private string _unitname0;
        private bool _isunit1;
        private long _unit1id;
        private string _unitname1;
        private bool _isunit2;
        private long _unit2id;
        private string _unitname2;
        private decimal _conversion0;
        private decimal _conversion1;
        private decimal _conversion2;

        
        /// <summary>
        /// ShipmentsStartTimeStr is set by callers and is not derived from ShipmentsStartTime,
        /// unlike PresellStartTimeStr below.
        /// </summary>
        public string ShipmentsStartTimeStr { get; set; }
        /// <summary>
        /// 获取预售开始时间(PresellStartTimeStr)
        /// </summary>
        public string PresellStartTimeStr
        {
            get
            {
                // Gives a two-digit month, a dot, a two-digit day, then the 24-hour hour and
                // minute, leaving out the year. The colon comes from the current culture's time
                // separator.
                return this.StartTime.ToString("MM.dd HH:mm");
            }
        }

        /// <summary>
        /// Null until assigned; no member here fills it from CustomerIds or CustomerScope.
        /// </summary>
        private IList<CustomerData> _customerdatalist;

        /// <summary>
        /// 客户范围集合
        /// </summary>
        public IList<CustomerData> CustomerDataList
        {
            get { return _customerdatalist; }
            set { _customerdatalist = value; }
        }

        /// <summary>
        /// 活动
        /// </summary>
        public string ActivityTimeStr { get; set; }

        /// <summary>
        /// 跨级可见
        /// </summary>
        public string AcrossStr { get; set; }

        /// <summary>
        /// 促销商品
        /// </summary>
        public ProductData Product { get; set; }

        /// <summary>
        /// AttributionAreaStr and LevelStr are plain strings, not computed from AttributionAreaIds
        /// or LevelIds, so changing those ids leaves these texts as they were.
        /// </summary>
        public string AttributionAreaStr { get; set; }
        public string LevelStr { get; set; }

        /// <summary>
        /// CountDownTime is a stored double. This class neither computes it from StartTime or
        /// EndTime nor updates it as time passes, and the usage figures below are likewise stored
        /// strings on which no arithmetic is done.
        /// </summary>
        public double CountDownTime { get; set; }

        /// <summary>
        /// 下单人数
        /// </summary>
        public string UseOrderCount { get; set; }

        /// <summary>
        /// 下单总额
        /// </summary>
        public string UseOrderProductAmount { get; set; }

        /// <summary>
        /// 下单总数量
        /// </summary>
        public string UseOrderProductCount { get; set; }

        /// <summary>
        /// 下单经销商
        /// </summary>
        public string UseCustomerCount { get; set; }
    }
}
