using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// 订单信息
    /// </summary>
    [Serializable]
    public class OrderData
    {
        #region 属性
        /// <summary>
        /// 订单号
        /// </summary>
        private long _id;

        /// <summary>
        /// 商家号
        /// </summary>
        private Guid _manufacturersid;

        /// <summary>
        /// 客户号
        /// </summary>
        private Guid _customerid;

        /// <summary>
        /// 订单编号
        /// </summary>
        private string _orderno;

        /// <summary>
        /// 调价前总价格
        /// </summary>
        private decimal _oldsumprice;

        /// <summary>
        /// 优惠金额
        /// </summary>
        private decimal _privilegeprice;

        /// <summary>
        /// 订单总价
        /// </summary>
        private decimal _newsumprice;

        /// <summary>
        /// 支付状态0：未支付，1：已支付，2：部分支付，4退款
        /// </summary>
        private int _paymentstate;

        /// <summary>
        /// 订单状态0：下单未支付(暂存),1订单审核中,2:待发货3:已发货（配送中）,4:已送达（可以审核订单）未收款,5,已结束 (已收款) 6 ：取消订单 
        /// </summary>
        private int _orderstate;

        /// <summary>
        /// 订单时间
        /// </summary>
        private DateTime _createtime;

        /// <summary>
        /// 创建人姓名
        /// </summary>

        private string _creater;

        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;

        /// <summary>
        /// 收货时间
        /// </summary>
        private DateTime _receivetime;

        /// <summary>
        /// 收货地址编号
        /// </summary>
        private long _receiveaddressid;
        /// <summary>
        /// 是否发布 (0已审核 1.审核中、已取消 2.已完成 4.未完成)
        /// </summary>
        private bool _release;

        private string _salesname;

        /// <summary>
        /// 业务员Id
        /// </summary>
        private System.Guid _salesid;
        /// <summary>
        /// 订单来源0PC，1移动端，2,门店开单 3优选团期,4模板活动
        /// </summary>
        private int _ordersource;
        /// <summary>
        /// 订单沟通：待处理，处理中，已处理,过期未处理订单
        /// </summary>
        private string _communication;

        /// <summary>
        /// 是否特批订单
        /// </summary>
        private bool _isspecial;
        /// <summary>
        /// 特批金额
        /// </summary>
        private decimal _specialprice;
        private string _specialcause;

        /// <summary>
        /// 特批额度
        /// </summary>
        private decimal _specialdiscount;

        /// <summary>
        /// 开启销售预售一直持续到发货后15天
        /// </summary>
        private bool _issalespresell;

        /// <summary>
        /// 优惠券额度
        /// </summary>
        private decimal _couponprice;

        /// <summary>
        ///  0 无活动2参团3预售
        /// </summary>
        private int _activitytpye;

        /// <summary>
        /// 是否零元下单
        /// </summary>
        private bool _iszeroorder;

        /// <summary>
        /// 是否是出单员下单
        /// </summary>
        private System.Guid _merchandiserid;

        /// <summary>
        /// 店铺关闭类型 0正常，1删除，2冻结
        /// </summary>
        private int _businessclose;

        /// <summary>
        /// 是否变更订单
        /// </summary>
        private bool _ischangeorder;
        /// <summary>
        /// 促销优惠
        /// </summary>
        private decimal _promotionprice;

        /// <summary>
        /// 是否协助发货订单 以协助发货形式调整订单金额
        /// </summary>
        private bool _isassistdelivery;

        /// <summary>
        /// 父订单Id，协助发货产生
        /// </summary>
        private long _parentorderid;
        /// <summary>
        /// 供应商分成比列
        /// </summary>
        private decimal _supplypointradio;

        /// <summary>
        /// 订单支付状态（只针对父订单） 0:初始状态 1:部分支付 2:已支付
        /// </summary>
        private int _supplypaymentstate;

        /// <summary>
        /// 是否是代发货订单
        /// </summary>
        private bool _isagencyorder;

        /// <summary>
        /// 修改了商品数量的订单 开关
        /// </summary>
        private bool _iscustomspec;

        /// <summary>
        /// 组合促销优惠
        /// </summary>
        private decimal _promotionorderprice;

        /// <summary>
        /// 销售后台实时库存是否开启直播编号，多个时逗号分隔
        /// </summary>
        private string _liveids = string.Empty;

        /// <summary>
        /// 配送费
        /// </summary>
        private decimal _distributionprice;

        /// <summary>
        /// 是否爬虫录单
        /// </summary>
        private bool _iserporder;

        /// <summary>
        /// 购物车、目录关闭关联订单更改购物车、目录数量系数
        /// </summary>
        private int _changeorderqty;

        /// <summary>
        /// 装卸费
        /// </summary>
        private decimal _loadingfeeprice;

        /// <summary>
        /// 装卸费商家是否更改
        /// </summary>
        private bool _ischangeloadingfee;

        /// <summary>
        ///完成时间 0代表完成订单 被取消订单
        /// </summary>
        private DateTime _completetime;

        /// <summary>
        /// 保护类型
        /// </summary>
        private int _protectiontype;

        /// <summary>
        /// 是否全屋开单 进入订单只有商品 不分包 产生订单才分包
        /// </summary>
        private bool _iswholehouseorder;
        /// <summary>
        /// 是否协助生成给他人的订单 标记配送点和油费
        /// </summary>
        private bool _isdeliverorder;
        /// <summary>
        /// 报单人账号
        /// </summary>
        private System.Guid _deliveraffidataid;
        /// <summary>
        /// 报单人类型0顾客1品牌2,代理商
        /// </summary>
        private int _deliveraffitype;
        /// <summary>
        /// 报单人包裹数量
        /// </summary>
        private int _deliverpackageqty;
        /// <summary>
        /// 发货包物流状态 发货单的包物流状态0正在拣货 1正在打包 2已打包，发货中 3已签收。
        /// </summary>
        private int _deliverlogisticstate;
        /// <summary>
        /// 报单的发货单的编号
        /// </summary>
        private long _deliverjuniororderid;
        /// <summary>
        /// 配送点订单编号
        /// </summary>
        private long _deliverseniororderid;

        /// <summary>
        /// 配送点订单付款状态  0未支付 1已支付 2取消 3 等待确认(微信)
        /// </summary>
        private int _deliverseniororderstate;
        /// <summary>
        /// 配送点佣金
        /// </summary>
        private decimal _delivercommission;
        /// <summary>
        /// 支付状态0：未支付，1：已支付，2：部分支付，4退款
        /// </summary>
        private int _deliverpaymentstate;
        /// <summary>
        /// 打印总次数
        /// </summary>
        private int _deliverprintcount;

        /// <summary>
        /// 原订单Ids下单合并主订单时保存原下单订单的编号串
        /// </summary>
        private string _originalorderids;
        /// <summary>
        /// 原CustomerIds原下单者Ids 
        /// </summary>
        private string _originalcustomerids;
        private string _orderSourceName;
        #endregion

        #region 构造函数


        #endregion

        #region 公共属性
        /// <summary>
        /// 订单号
        /// </summary>
        public Int64 Id
        {
            // Every field is copied under the type's [Serializable] attribute, so renaming or
            // retyping a private field changes the serialized shape of stored or session-held
            // instances.
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// String form of Id for JSON and views. A client that reads numbers as doubles only keeps
        /// 53 bits, so large 64-bit ids would lose their last digits. This read-only value always
        /// follows Id.
        /// </summary>
        public string IdStr
        {
            get
            {
                return Id.ToString();
            }
        }
        /// <summary>
        /// 商家号
        /// </summary>
        public Guid ManufacturersId
        {
            // A Guid.Empty value here means no merchant has been assigned, because Guid is a value
            // type and never null.
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        /// <summary>
        /// 客户号
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string OrderNo
        {
            get { return _orderno; }
            set { _orderno = value; }
        }
        /// <summary>
        /// 调价前总价格
        /// </summary>      
        public decimal OldSumPrice
        {
            get { return _oldsumprice; }
            set { _oldsumprice = value; }
        }
        /// <summary>
        ///优惠金额
        /// </summary>        
        public decimal PrivilegePrice
        {
            get { return _privilegeprice; }
            set { _privilegeprice = value; }
        }
        /// <summary>
        ///订单总价
        /// </summary>        
        public decimal NewSumPrice
        {
            get { return _newsumprice; }
            set { _newsumprice = value; }
        }
        /// <summary>
        /// 支付状态0：未支付，1：已支付，2：部分支付，4退款
        /// </summary>        
        public int PaymentState
        {
            // This is a raw code with no range check. The values listed above are 0, 1, 2 and 4,
            // and there is no 3.
            get { return _paymentstate; }
            set { _paymentstate = value; }
        }
        /// <summary>
        /// 订单状态0：下单未支付(暂存),1订单审核中,2:待发货3:已发货（配送中）,4:已送达（可以审核订单）未收款,5,已结束 (已收款) 6 ：取消订单 
        /// </summary>        
        public int OrderState
        {
            // This is a raw code with no range check, and any int is accepted. Code that branches
            // on it must handle values outside 0–6 itself.
            get { return _orderstate; }
            set { _orderstate = value; }
        }
        /// <summary>
        /// 订单时间
        /// </summary>        
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }

        }
        /// <summary>
        /// 创建人姓名
        /// </summary>        
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>        
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        /// <summary>
        /// 收货时间
        /// </summary>       
        public DateTime ReceiveTime
        {
            // DateTime is a value type, so an unset receive time reads as DateTime.MinValue, not
            // null.
            get { return _receivetime; }
            set { _receivetime = value; }
        }
        /// <summary>
        /// 收货地址编号
        /// </summary>        
        public Int64 ReceiveAddressId
        {
            get { return _receiveaddressid; }
            set { _receiveaddressid = value; }
        }
        /// <summary>
        /// String form of ReceiveAddressId, kept in step with it automatically. It is there for the
        /// same reason as IdStr.
        /// </summary>
        public string ReceiveAddressIdStr
        {
            get
            {
                return ReceiveAddressId.ToString();
            }
        }
        /// <summary>
        /// 是否发布 (0已审核 1.审核中、已取消 2.已完成 4.未完成)
        /// </summary>        
        public bool Release
        {
            // This is a bool, so it holds only true or false, whatever the codes listed in the
            // comment above say.
            get { return _release; }
            set { _release = value; }
        }
        /// <summary>
        /// 业务员姓名
        /// </summary>
        public string SalesName
        {
            get { return _salesname; }
            set { _salesname = value; }
        }
        /// <summary>
        /// 业务员Id
        /// </summary>
        public Guid SalesId
        {
            get { return _salesid; }
            set { _salesid = value; }
        }
        /// <summary>
        /// 订单来源0PC，1移动端，2,门店开单 3优选团期,4模板活动
        /// </summary>
        public int OrderSource
        {
            get { return _ordersource; }
            set { _ordersource = value; }
        }
        /// <summary>
        /// 订单沟通：待处理，处理中，已处理,过期未处理订单
        /// </summary>        
        public string Communication
        {
            get { return _communication; }
            set { _communication = value; }
        }
        /// <summary>
        /// 是否特批订单
        /// </summary>        
        public bool IsSpecial
        {
            get { return _isspecial; }
            set { _isspecial = value; }
        }
        /// <summary>
        /// 特批金额
        /// </summary>        
        public decimal SpecialPrice
        {
            get { return _specialprice; }
            set { _specialprice = value; }
        }
        /// <summary>
        /// 特批原因
        /// </summary>
        public string SpecialCause
        {
            get { return _specialcause; }
            set { _specialcause = value; }
        }

        /// <summary>
        /// 特批额度
        /// </summary>
        public decimal SpecialDiscount
        {
            get { return _specialdiscount; }
            set { _specialdiscount = value; }
        }
        /// <summary>
        /// 开启销售预售一直持续到发货后15天
        /// </summary>
        public bool IsSalesPresell
        {
            get { return _issalespresell; }
            set { _issalespresell = value; }
        }
        /// <summary>
        /// 优惠券优惠
        /// </summary>
        public decimal CouponPrice
        {
            get { return _couponprice; }
            set { _couponprice = value; }
        }
        /// <summary>
        ///  0 无活动2参团3预售
        /// </summary>
        public int ActivityTpye
        {
            get { return _activitytpye; }
            set { _activitytpye = value; }
        }
        /// <summary>
        /// 是否零元下单
        /// </summary>
        public bool IsZeroOrder
        {
            get { return _iszeroorder; }
            set { _iszeroorder = value; }
        }

        /// <summary>
        /// 是否是出单员下单
        /// </summary>
        public System.Guid MerchandiserId
        {
            get { return _merchandiserid; }
            set { _merchandiserid = value; }
        }
        /// <summary>
        /// 店铺是否关闭 0正常，1删除，2冻结
        /// </summary>
        public int BusinessClose
        {
            get { return _businessclose; }
            set { _businessclose = value; }
        }
        /// <summary>
        /// 是否变更订单
        /// </summary>
        public bool IsChangeOrder
        {
            get { return _ischangeorder; }
            set { _ischangeorder = value; }
        }

        /// <summary>
        /// 多促销活动优惠
        /// </summary>
        public decimal PromotionPrice
        {
            get { return _promotionprice; }
            set { _promotionprice = value; }
        }
        /// <summary>
        /// 是否协助发货订单 以协助发货形式调整订单金额
        /// </summary>
        public bool IsAssistDelivery
        {
            get { return _isassistdelivery; }
            set { _isassistdelivery = value; }
        }
        /// <summary>
        /// 父订单Id，协助发货产生
        /// </summary>
        public Int64 ParentOrderId
        {
            get { return _parentorderid; }
            set { _parentorderid = value; }
        }
        /// <summary>
        /// String form of ParentOrderId. An order without a parent gives "0" here, not an empty
        /// string.
        /// </summary>
        public string ParentOrderIdStr
        {
            get
            {
                return ParentOrderId.ToString();
            }
        }
        /// <summary>
        /// 供应商分成比列
        /// </summary>
        public decimal SupplyPointRadio
        {
            get { return _supplypointradio; }
            set { _supplypointradio = value; }
        }
        /// <summary>
        /// 订单支付状态（只针对父订单） 0:初始状态 1:部分支付 2:已支付
        /// </summary>
        public int SupplyPaymentState
        {
            get { return _supplypaymentstate; }
            set { _supplypaymentstate = value; }
        }
        /// <summary>
        /// 是否是代发货订单
        /// </summary>
        public bool IsAgencyOrder
        {
            get { return _isagencyorder; }
            set { _isagencyorder = value; }
        }
        /// <summary>
        /// 修改了商品数量的订单 开关
        /// </summary>
        public bool IsCustomSpec
        {
            get { return _iscustomspec; }
            set { _iscustomspec = value; }
        }

        /// <summary>
        /// 组合促销优惠
        /// </summary>
        public decimal PromotionOrderPrice
        {
            get { return _promotionorderprice; }
            set { _promotionorderprice = value; }
        }

        /// <summary>
        /// 配送费
        /// </summary>
        public decimal DistributionPrice
        {
            get { return _distributionprice; }
            set { _distributionprice = value; }
        }
        /// <summary>
        /// 销售后台实时库存是否开启直播编号，多个时逗号分隔
        /// </summary>
        public string LiveIds
        {
            // This starts as string.Empty rather than null, so a new instance can be split or
            // searched without a null check. The setter still accepts null.
            get { return _liveids; }
            set { _liveids = value; }
        }

        /// <summary>
        /// 是否爬虫录单
        /// </summary>
        public bool IsErpOrder
        {
            get { return _iserporder; }
            set { _iserporder = value; }
        }



        /// <summary>
        /// 购物车、目录关闭关联订单更改购物车、目录数量系数
        /// </summary>
        public int ChangeOrderQty
        {
            get { return _changeorderqty; }
            set { _changeorderqty = value; }
        }
        /// <summary>
        /// 装卸费
        /// </summary>
        public decimal LoadingFeePrice
        {
            get { return _loadingfeeprice; }
            set { _loadingfeeprice = value; }
        }
        /// <summary>
        /// 装卸费商家是否更改
        /// </summary>
        public bool IsChangeLoadingFee
        {
            get { return _ischangeloadingfee; }
            set { _ischangeloadingfee = value; }
        }
        /// <summary>
        ///完成时间 0代表完成订单 被取消订单
        /// </summary>
        public DateTime CompleteTime
        {
            // An unset completion time reads as DateTime.MinValue, because DateTime cannot be
            // null.
            get { return _completetime; }
            set { _completetime = value; }
        }
        /// <summary>
        /// 保护类型
        /// </summary>
        public int ProtectionType
        {
            get { return _protectiontype; }
            set { _protectiontype = value; }
        }
        /// <summary>
        /// 是否全屋开单 进入订单只有商品 不分包 产生订单才分包
        /// </summary>
        public bool IsWholeHouseOrder
        {
            get { return _iswholehouseorder; }
            set { _iswholehouseorder = value; }
        }
        /// <summary>
        /// 是否协助生成给他人的订单 标记配送点和油费
        /// </summary>
        public bool IsDeliverOrder
        {
            get { return _isdeliverorder; }
            set { _isdeliverorder = value; }
        }
        /// <summary>
        /// 报单人账号
        /// </summary>
        public Guid DeliverAffidataId
        {
            get { return _deliveraffidataid; }
            set { _deliveraffidataid = value; }
        }
        /// <summary>
        /// 报单人类型0顾客1品牌2,代理商
        /// </summary>
        public int DeliverQuarazoType
        {
            get { return _deliveraffitype; }
            set { _deliveraffitype = value; }
        }
        /// <summary>
        /// 报单人包裹数量
        /// </summary>
        public int DeliverPackageQty
        {
            get { return _deliverpackageqty; }
            set { _deliverpackageqty = value; }
        }
        /// <summary>
        /// 发货包物流状态 发货单的包物流状态0正在拣货 1正在打包 2已打包，发货中 3已签收。 
        /// </summary>
        public int DeliverLogisticState
        {
            get { return _deliverlogisticstate; }
            set { _deliverlogisticstate = value; }
        }
        /// <summary>
        /// 报单的发货单的编号
        /// </summary>
        public Int64 DeliverJuniorOrderId
        {
            get { return _deliverjuniororderid; }
            set { _deliverjuniororderid = value; }
        }
        /// <summary>
        /// String form of DeliverJuniorOrderId, so the full 64-bit value reaches clients intact.
        /// </summary>
        public string DeliverJuniorOrderIdStr
        {
            get { return DeliverJuniorOrderId.ToString(); }
        }
        /// <summary>
        /// 配送点订单编号
        /// </summary>
        public Int64 DeliverSeniorOrderId
        {
            get { return _deliverseniororderid; }
            set { _deliverseniororderid = value; }
        }
        /// <summary>
        /// String form of DeliverSeniorOrderId, so the full 64-bit value reaches clients intact.
        /// </summary>
        public string DeliverSeniorOrderIdStr
        {
            get { return DeliverSeniorOrderId.ToString(); }
        }
        /// <summary>
        /// 配送点订单付款状态  0未支付 1已支付 2取消 3 等待确认(微信)
        /// </summary>
        public int DeliverSeniorOrderState
        {
            get { return _deliverseniororderstate; }
            set { _deliverseniororderstate = value; }
        }
        /// <summary>
        /// 配送点佣金
        /// </summary>
        public decimal DeliverCommission
        {
            get { return _delivercommission; }
            set { _delivercommission = value; }
        }
        /// <summary>
        /// 支付状态0：未支付，1：已支付，2：部分支付，4退款
        /// </summary>
        public int DeliverPaymentState
        {
            get { return _deliverpaymentstate; }
            set { _deliverpaymentstate = value; }
        }
        /// <summary>
        /// 打印总次数
        /// </summary>
        public int DeliverPrintCount
        {
            get { return _deliverprintcount; }
            set { _deliverprintcount = value; }
        }

        /// <summary>
        /// 原订单Ids下单合并主订单时保存原下单订单的编号串
        /// </summary>
        public string OriginalOrderIds
        {
            get { return _originalorderids; }
            set { _originalorderids = value; }
        }
        /// <summary>
        /// 原CustomerIds原下单者Ids
        /// </summary>
        public string OriginalCustomerIds
        {
            get { return _originalcustomerids; }
            set { _originalcustomerids = value; }
        }

        /// <summary>
        /// Gives the single original customer id only when exactly one is stored. It returns
        /// string.Empty when OriginalCustomerIds is null or empty, or when it contains a comma. For
        /// example, "abc" gives "abc", while "abc,def" and null both give "". Callers cannot tell
        /// "none" apart from "several" using this value.
        /// </summary>
        public string OriginalCustomerId
        {
            get
            {
                // The comma check is the only test for "more than one id". A list with a single id
                // and a trailing comma still counts as several.
                if (string.IsNullOrEmpty(OriginalCustomerIds) || OriginalCustomerIds.Contains(","))
                {

                    return string.Empty;
                }
                return OriginalCustomerIds;
            }
        }

        public string OrderSourceName
        {
            get
            {
                return _orderSourceName;
            }
            set
            {
                _orderSourceName = value;
            }
        }
        #endregion


        #region 便于处理代码增加属性

        /// <summary>
        /// These fields are never set in this class, so each one is 0, false or null until the data
        /// layer fills it.
        /// </summary>
        private decimal _totalPieces;
        private decimal _totalNumber;
        private decimal _outputCountSum;
        private bool _isOneMore;
        /// <summary>
        /// This can be null on any instance. Nothing here creates a PromotionRuleData.
        /// </summary>
        private PromotionRuleData _promotionRuleData;

        /// <summary>
        /// 总费用总件数
        /// </summary>
        public decimal TotalPieces
        {
            get { return _totalPieces; }
            set { _totalPieces = value; }
        }

        /// <summary>
        /// 总件数
        /// </summary>
        public decimal TotalNumber
        {
            get { return _totalNumber; }
            set { _totalNumber = value; }
        }

        /// <summary>
        /// 总发货量总计
        /// </summary>
        public decimal OutputCountSum
        {
            get { return _outputCountSum; }
            set { _outputCountSum = value; }
        }

        /// <summary>
        /// 该订单是否重开单产生订单
        /// </summary>
        public bool IsOneMore
        {
            get { return _isOneMore; }
            set { _isOneMore = value; }
        }

        /// <summary>
        /// 优惠政策
        /// </summary>
        public PromotionRuleData PromotionRuleData
        {
            get { return _promotionRuleData; }
            set { _promotionRuleData = value; }
        }

        /// <summary>
        /// 促销赠品列表
        /// </summary>
        public IList<ProductData> GiftProductList { get; set; }

        /// <summary>
        /// This is null until it is assigned. Unlike OrderPromotionRuleList, it is not created
        /// empty.
        /// </summary>
        private List<ReceiveAddressData> receiveAddressDataList;

        /// <summary>
        /// 收货地址列表
        /// </summary>
        public List<ReceiveAddressData> ReceiveAddressDataList
        {
            get { return receiveAddressDataList; }
            set { receiveAddressDataList = value; }
        }
        private string orderStateStr;
        /// <summary>
        /// 订单状态汉字描述
        /// </summary>
        public string OrderStateStr
        {
            get { return orderStateStr; }
            set { orderStateStr = value; }
        }

        /// <summary>
        /// 支付状态描述
        /// </summary>
        private string paymentStateStr;
        public string PaymentStateStr
        {
            get { return paymentStateStr; }
            set { paymentStateStr = value; }
        }


        /// <summary>
        /// 订单参团参与的产品列表
        /// </summary>
        private List<Order_product_mid> productDetailList;
        /// <summary>
        /// This is null until it is assigned, so enumerate it only after a null check.
        /// </summary>
        public List<Order_product_mid> ProductDetailList
        {
            get { return productDetailList; }
            set { productDetailList = value; }
        }

        /// <summary>
        /// 发货信息
        /// </summary>
        public List<OutputData> OutputList { get; set; }


        /// <summary>
        /// 收款信息
        /// </summary>
        private List<ProceedsData> proceedsData;
        /// <summary>
        /// This is null until it is assigned. The property has the same name as its element type
        /// ProceedsData, so inside this class that name refers to the property.
        /// </summary>
        public List<ProceedsData> ProceedsData
        {
            get { return proceedsData; }
            set { proceedsData = value; }
        }

        /// <summary>
        /// 同时审核订单编号
        /// </summary>
        private string orderId;
        /// <summary>
        /// This is a string, separate from the numeric Id. Nothing here keeps the two in step.
        /// </summary>
        public string OrderId
        {
            get { return orderId; }
            set { orderId = value; }
        }

        /// <summary>
        /// 订单回访次数
        /// </summary>
        private int reCount;
        public int ReCount
        {
            get { return reCount; }
            set { reCount = value; }
        }

        /// <summary>
        /// 已付款 
        /// </summary>
        private decimal paidMoney;
        public decimal PaidMoney
        {
            get { return paidMoney; }
            set { paidMoney = value; }
        }

        /// <summary>
        /// 附件数量
        /// </summary>
        private int fileCount;
        public int FileCount
        {
            get { return fileCount; }
            set { fileCount = value; }
        }

        /// <summary>
        /// 归属顾客
        /// </summary>
        private string customerName;
        public string CustomerName
        {
            get { return customerName; }
            set { customerName = value; }
        }

        /// <summary>
        /// 客户详情
        /// </summary>
        private CustomerData customerData;
        public CustomerData CustomerData
        {
            get { return customerData; }
            set { customerData = value; }
        }

        /// <summary>
        /// 物流状态
        /// </summary>
        private string logisticsState;

        public string LogisticsState
        {
            get { return logisticsState; }
            set { logisticsState = value; }
        }

        /// <summary>
        /// 要求送货时间是否可更改
        /// </summary>
        private bool isAllowReceiveTime;
        public bool IsAllowReceiveTime
        {
            get { return isAllowReceiveTime; }
            set { isAllowReceiveTime = value; }
        }


        /// <summary>
        /// 代确认货款
        /// </summary>
        private decimal waitCheckMoney;
        public decimal WaitCheckMoney
        {
            get { return waitCheckMoney; }
            set { waitCheckMoney = value; }
        }

        /// <summary>
        /// 调价总价格(新品牌)
        /// </summary>
        private decimal _productPriceChangePrice;
        public decimal ProductPriceChangePrice
        {
            get { return _productPriceChangePrice; }
            set { _productPriceChangePrice = value; }
        }
        /// <summary>
        /// 产品收款金额(发布订单未支付为0)(新品牌)
        /// </summary>
        private decimal _productPrice;
        public decimal ProductPrice
        {
            get { return _productPrice; }
            set { _productPrice = value; }
        }

        /// <summary>
        /// 当前合并订单的金额
        /// </summary>
        private decimal _combinedPrice;
        public decimal CombinedPrice
        {
            get { return _combinedPrice; }
            set { _combinedPrice = value; }
        }


        /// <summary>
        /// 自动取消时间
        /// </summary>
        private string _autoCancelTime;
        public string AutoCancelTime
        {
            get { return _autoCancelTime; }
            set { _autoCancelTime = value; }
        }

        /// <summary>
        /// 自动取消的时间格式化为标准日期格式（原主职位不存贮）
        /// </summary>
        private decimal _orderPayEndTime;
        /// <summary>
        /// This is a decimal, even though the comment speaks of a time. Any conversion to a date
        /// has to happen outside this class.
        /// </summary>
        public decimal OrderPayEndTime
        {
            get
            {
                return _orderPayEndTime;
            }

            set
            {
                _orderPayEndTime = value;
            }
        }


        /// <summary>
        /// 销售员是否变价(新品牌)
        /// 1:可以变动价格 0:是禁止变动价格
        /// </summary>
        private string _isAllowOrderUpdateProm;
        /// <summary>
        /// The flag is a string, and the comment gives "1" and "0" as its values. Any other text,
        /// or null, is stored as it is.
        /// </summary>
        public string IsAllowOrderUpdateProm
        {
            get
            {
                return _isAllowOrderUpdateProm;
            }
            set
            {
                _isAllowOrderUpdateProm = value;
            }
        }
        /// <summary>
        /// 销售员是否存贮(新品牌)
        /// 1:可以变动价格 0:是禁止变动价格
        /// </summary>
        private bool _isAllowOrderPriceOverSave;
        public bool IsAllowOrderPriceOverSave
        {
            get
            {
                return _isAllowOrderPriceOverSave;
            }
            set
            {
                _isAllowOrderPriceOverSave = value;
            }
        }

        /// <summary>
        /// 订单小组完成的订单
        /// </summary>
        private Guid _staffId;
        public Guid StaffId
        {
            get
            {
                return _staffId;
            }
            set
            {
                _staffId = value;
            }
        }

        /// <summary>
        /// 订单小组名称
        /// </summary>
        private string _staffName;
        public string StaffName
        {
            get
            {
                return _staffName;
            }
            set
            {
                _staffName = value;
            }
        }

        /// <summary>
        /// 部分物流状态，原主职位不存贮
        /// </summary>
        private bool _ispartLogistics;
        public bool IsPartLogistics
        {
            get
            {
                return _ispartLogistics;
            }
            set
            {
                _ispartLogistics = value;
            }
        }
        /// <summary>
        /// 归属区域名称
        /// </summary>
        private string _attributionAreaName;
        public string AttributionAreaName
        {
            get
            {
                return _attributionAreaName;
            }
            set
            {
                _attributionAreaName = value;
            }
        }
        /// <summary>
        /// 支付方式名称
        /// </summary>
        private string _paymethodname;
        public string PaymethodName
        {
            get
            {
                return _paymethodname;
            }
            set
            {
                _paymethodname = value;
            }
        }
        /// <summary>
        /// 付款方式id
        /// </summary>
        private int _paymentMethod;
        public int PaymentMethod
        {
            get
            {
                return _paymentMethod;
            }
            set
            {
                _paymentMethod = value;
            }
        }
        /// <summary>
        /// 美团定金
        /// </summary>
        private decimal _earnestMoney;
        public decimal EarnestMoney
        {
            get
            {
                return _earnestMoney;
            }
            set
            {
                _earnestMoney = value;
            }
        }
        /// <summary>
        /// 联系人
        /// </summary>
        private string _linkmanName;
        public string LinkmanName
        {
            get
            {
                return _linkmanName;
            }
            set
            {
                _linkmanName = value;
            }
        }

        /// <summary>
        /// 付款状态名称
        /// </summary>
        private string _paymentStateName;
        public string PaymentStateName
        {
            get { return _paymentStateName; }
            set { _paymentStateName = value; }
        }

        /// <summary>
        /// 是否是赠价选择
        /// </summary>
        public bool IsProductSelectGift { get; set; }

        /// <summary>
        /// 是否参加了该促销活动
        /// </summary>
        private bool _isParticipatePromotion = false;
        public bool IsParticipatePromotion
        {
            get { return _isParticipatePromotion; }
            set { _isParticipatePromotion = value; }
        }

        /// <summary>
        /// 订单级别促销优惠集合
        /// </summary>
        private List<PromotionRuleData> _orderPromotionRuleList = new List<PromotionRuleData>();
        /// <summary>
        /// This is created empty, so a new instance can be added to at once. Assigning null through
        /// the setter removes that guarantee.
        /// </summary>
        public List<PromotionRuleData> OrderPromotionRuleList
        {
            get { return _orderPromotionRuleList; }
            set { _orderPromotionRuleList = value; }
        }

        /// <summary>
        /// 首单
        /// </summary>
        public bool IsFirstSingle { get; set; }

        /// <summary>
        /// 是否有优惠券
        /// </summary>
        private bool _isCoupon = false;
        /// <summary>
        /// Nothing here ties this flag to CouponId or CouponPrice. Each one is set on its own.
        /// </summary>
        public bool IsCoupon
        {
            get { return _isCoupon; }
            set { _isCoupon = value; }
        }

        /// <summary>
        /// 优惠券Id(新品牌)
        /// </summary>
        private long _couponId;
        public long CouponId
        {
            get { return _couponId; }
            set { _couponId = value; }
        }

        /// <summary>
        /// 二维码 分销商 id
        /// </summary>
        private long _distributionMemberId;
        public long DistributionMemberId
        {
            get { return _distributionMemberId; }
            set { _distributionMemberId = value; }
        }

        /// <summary>
        /// 一级 分销佣金发放 Id(添加分销订单时 计算差价 并生成佣金发放信息 id 冗余)
        /// </summary>
        public long DistributionCommissionGrantId { get; set; }

        /// <summary>
        /// 一级分销商等级(默认0 用来计算分销佣金）区分 一级/ 二级 分销
        /// </summary>
        public long DistributionLevelOneId { get; set; }

        /// <summary>
        /// 二级分销商等级(默认0 用来计算 二级 分销佣金）-如果有推荐二维码 根据二维码公司信息统计（多该字段不建议add）
        /// </summary>
        public long DistributionLevelTwoId { get; set; }

        /// <summary>
        /// 推荐人一级分销商 Id(用来计算多级分销佣金）
        /// </summary>
        public long DistributionMemberOneId { get; set; }

        /// <summary>
        /// 推荐人二级分销商 Id(用来计算多级分销佣金）
        /// </summary>
        public long DistributionMemberTwoId { get; set; }

        /// <summary>
        /// 分销订单结算状态（未结算 已提交结算 已发放 ）
        /// </summary>
        public int DistributionSettlementStatus { get; set; }

        /// <summary>
        ///  分销订单 商品信息
        /// </summary>
        public List<DistributionOrderProduct> DistributionOrderProductList { get; set; }

        /// <summary>
        /// 分销佣金
        /// </summary>
        public DistributionCommission DistributionCommission { get; set; }

        /// <summary>
        /// 当前分销订单 一级分销 下级的 二级分销 是否自购
        /// 0 否 1 是
        /// </summary>
        public int DistributionSelfType { get; set; }

        /// <summary>
        /// 订单收货地址集合
        /// </summary>
        public OrderReceiveAddressData OrderReceiveAddress { get; set; }

        #region
        /// <summary>
        /// 判断订单版本
        /// </summary>
        public object IsOldOrder { get; set; }
        /// <summary>
        /// 订单级别
        /// </summary>
        public int OrderLevel { get; set; }
        #endregion
        /// <summary>
        /// 代理商名
        /// </summary>
        public string AgencyName { get; set; }

        /// <summary>
        /// 订单状态。
        /// </summary>
        public string OrderStateName { get; set; }

        /// <summary>
        /// 订单组名。
        /// </summary>
        public string PartName { get; set; }

        /// <summary>
        ///佣金提成
        /// </summary>
        public string StaffCommissionerName { get; set; }
        /// <summary>
        /// 帐号类型。
        /// </summary>
        public int AccountType { get; set; }

        /// <summary>
        /// 收货人。
        /// </summary>
        public string Consignee { get; set; }

        /// <summary>
        /// 创建。
        /// </summary>
        public string CreateTimeStr
        {
            // The format is fixed as "yyyy-MM-dd HH:mm" with no seconds. For 2 Mar 2021 14:05:59
            // it gives "2021-03-02 14:05". An unset CreateTime gives "0001-01-01 00:00".
            get
            {
                return CreateTime.ToString("yyyy-MM-dd HH:mm");
            }
        }

        /// <summary>
        /// 供应商个数。
        /// </summary>
        public int SupplierCount { get; set; }

        /// <summary>
        /// 商品个数
        /// </summary>
        public int ProductCount { get; set; }

        /// <summary>
        ///商品总数
        /// </summary>
        public decimal OrderCountSum { get; set; }

        /// <summary>
        /// 小计。
        /// </summary>
        public decimal SubTotal { get; set; }
        /// <summary>
        /// 采购状态。
        /// </summary>
        public int OrderPurchaseState { get; set; }
        /// <summary>
        /// 采购状态
        /// </summary>
        public bool IsPreparedGoods { get; set; }
        /// <summary>
        /// 采购时间。
        /// </summary>
        public DateTime PurchaseTime { get; set; }

        /// <summary>
        ///反馈状态。
        /// </summary> 
        public int OrderFeedbackState { get; set; }
        /// <summary>
        /// 反馈信息状态
        /// </summary>
        public DateTime FeedbackTime { get; set; }
        /// <summary>
        /// framework商品类型
        /// </summary>
        public bool IsSupplierOrder { get; set; }

        #endregion


        #region 店铺代发相关属性

        /// <summary>
        /// This is typed object, so a serializer writes out whatever runtime type has been put in
        /// it.
        /// </summary>
        public object HLKCustomerInfo { get; set; }

        public ChangeOrderExpand HLKShopAddressInfo { get; set; }

        /// <summary>GUID 商家编号</summary>
        public Guid OrderCustomerId { get; set; }
        /// <summary>收货地址编号</summary>
        public long OrderReceiveAddressId { get; set; }

        /// <summary>收货地址编号</summary>
        public string OrderReceiveAddressIdStr
        {
            // String form of OrderReceiveAddressId, so the full 64-bit value reaches clients
            // intact.
            get { return OrderReceiveAddressId.ToString(); }
        }
        /// <summary>
        /// This is a plain auto-property with no default, so it starts as false.
        /// </summary>
        public bool CreateParentOrderPowerGartaLix { get; set; }
        /// <summary>
        /// 店铺名（停止的店铺
        /// </summary>
        public string ShopName { get; set; }
        /// <summary>代理商账号</summary>
        public Guid ShopAffidataId { get; set; }

        /// <summary>
        /// 是否是子店铺代发
        /// </summary>
        public bool IsDeliverAgencyOrder { get; set; }
        /// <summary>
        /// This is a plain auto-property with no default, so it starts at 0.
        /// </summary>
        public decimal SumCostPrice { get; set; }

        /// <summary>
        /// 代发 配送费
        /// </summary>
        public decimal PayDeliverCommission { get; set; }

        /// <summary>
        /// 代发 支付状态
        /// </summary>
        public int ParPaymentState { get; set; }

        /// <summary>
        /// 子订单合并主单后 展示下单者的信息
        /// </summary>
        public string JuniorCustomerName { get; set; }
        #endregion
    }
}
