/*
 * Flattens a return bill and one of its product lines into a single serializable row for export.
 * Header values (return number, flags, notes, logistics, contacts, refund and flow state, audit
 * names and dates) sit beside line values (quantity, prices, conversion factors, unit flags and
 * names, and product, category, brand and order details). Every property is a get/set over a
 * private field with no logic, so relations between values such as subtotals or refund totals
 * exist only if whoever fills the object sets them. Fields are pre-initialised, so an unfilled row
 * yields empty strings, zeros, false and a fixed 1900-01-01 date instead of nulls.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 接收导出退货单
    /// </summary>
    [Serializable]
    public class ReturnBillExportModel
    {
        #region 模型
        /// <summary>
        /// _Id, the int codes and several decimals have no initializer, but as value types they
        /// still start at 0, the same as the fields that set 0 explicitly.
        /// </summary>
        private long _Id;
        /// <summary>
        /// Strings start as String.Empty, so an unfilled row can be written cell by cell without
        /// null checks. A setter given null still stores null, so that guarantee holds only until a
        /// caller assigns null.
        /// </summary>
        private string _ReturnNo = String.Empty;
        /// <summary>
        /// AddType is a bare int; this class lists no codes for it and accepts any value.
        /// </summary>
        private int _AddType;
        private bool _IsRelevanceOrder;
        /// <summary>
        /// IsBack starts false and is not tied to ApprovedPriceTotal, which may be nonzero while
        /// IsBack is false.
        /// </summary>
        private bool _IsBack;
        /// <summary>
        /// ApprovedPriceTotal is stored, not summed from line ApprovedPrice values, so the two can
        /// disagree if only one is filled.
        /// </summary>
        private decimal _ApprovedPriceTotal;
        private string _InStockOperName = String.Empty;
        private string _ExternalNote = String.Empty;
        private string _InternalNote = String.Empty;
        /// <summary>
        /// Dates use Convert.ToDateTime("1900-01-01") as their unset value instead of
        /// DateTime.MinValue, and the string is parsed for each new instance. SendCargoDate still
        /// holds this date when no ship date was assigned, so a check for an unset date must
        /// compare against it rather than MinValue.
        /// </summary>
        private DateTime _SendCargoDate = Convert.ToDateTime("1900-01-01");
        private string _LogisticsCompany = String.Empty;
        private string _LogisticsNo = String.Empty;
        /// <summary>
        /// ReturnLinkman, ReturnPhone and ReturnAddress are separate from LinkmanName, LinkmanPhone
        /// and CityName; neither set is copied into the other here.
        /// </summary>
        private string _ReturnLinkman = String.Empty;
        private string _ReturnPhone = String.Empty;
        private string _ReturnAddress = String.Empty;
        /// <summary>
        /// Per the RefundState summary, 0 means awaiting refund, so the default of 0 makes an
        /// unfilled row read as pending rather than unknown.
        /// </summary>
        private int _RefundState;
        private int _FlowState;
        /// <summary>
        /// CreateDate and LastUpdateDate share the 1900-01-01 default, and nothing here keeps
        /// LastUpdateDate at or after CreateDate.
        /// </summary>
        private DateTime _CreateDate = Convert.ToDateTime("1900-01-01");
        private string _CreateName = String.Empty;
        private DateTime _LastUpdateDate = Convert.ToDateTime("1900-01-01");
        private string _LastUpdateName = String.Empty;
        private string _CustomerName = String.Empty;
        private string _LinkmanName = String.Empty;
        private string _LinkmanPhone = String.Empty;
        private string _CityName = String.Empty;
        private decimal _TotalRefund;
        /// <summary>
        /// Qty, Conversion, UnitPrice and ApprovedPrice are held separately and nothing multiplies
        /// them. A row with Qty 4 and UnitPrice 12.50 still reports SubtotalPrice 0 until
        /// SubtotalPrice is set.
        /// </summary>
        private decimal _Qty;
        private decimal _Conversion;
        private decimal _UnitPrice;
        private decimal _ApprovedPrice;
        /// <summary>
        /// BaseUnitName is separate from UnitName, Unit1Name and Unit2Name; setting one does not
        /// fill the others.
        /// </summary>
        private string _BaseUnitName = String.Empty;
        private string _Description = String.Empty;
        /// <summary>
        /// Per the DataState summary, the default of 0 is the draft state.
        /// </summary>
        private int _DataState;
        private int _Sort;

        private string _ProductCode = String.Empty;
        private string _ProductName = String.Empty;
        private string _ImgName = String.Empty;
        private string _ModelNum = String.Empty;
        /// <summary>
        /// Per their summaries, the IsUnit, IsUnit1 and IsUnit2 flags mark the minimum, middle and
        /// large unit, and all start false. Nothing keeps them mutually exclusive, so a row can
        /// have none or several set.
        /// </summary>
        private bool _IsUnit =false;
        private bool _IsUnit1 = false;
        private bool _IsUnit2 = false;
        private string _UnitName = String.Empty;
        private string _Unit1Name = String.Empty;
        private string _Unit2Name = String.Empty;
        /// <summary>
        /// ExcelUnitPrice is independent of UnitPrice; setting one leaves the other unchanged.
        /// </summary>
        private decimal _ExcelUnitPrice = 0;
        /// <summary>
        /// Conversion1 and Conversion2 start at 0, so dividing a decimal by either before it is set
        /// throws DivideByZeroException. For example, converting 24 minimum units while Conversion1
        /// is still 0 fails instead of returning a count.
        /// </summary>
        private decimal _Conversion1 = 0;
        private decimal _Conversion2 = 0;
        private string _CategoryName = String.Empty;
        /// <summary>
        /// _IsGift starts false, so lines default to non-gift lines.
        /// </summary>
        private bool _IsGift = false;
        /// <summary>
        /// OrderNo starts empty. IsRelevanceOrder is a separate flag and is not derived from
        /// whether OrderNo is filled.
        /// </summary>
        private string _OrderNo = String.Empty;
        private string _BranName = String.Empty;

        /// <summary>
        /// PaymentState starts at 0; this class lists no codes for it.
        /// </summary>
        private int _PaymentState = 0;
        private decimal _SubtotalPrice = 0;

        /// <summary>
        /// 退货新单价
        /// </summary>
        private decimal _NewOrderPrice = 0;

        /// <summary>
        /// 订单产品数量 --订单退货使用
        /// </summary>
        private decimal _orderCount = 0;

        /// <summary>
        /// 出库产品数量 --订单退货使用
        /// </summary>
        private decimal _outputCount = 0;

        /// <summary>
        /// 已退货数量 --订单退货使用
        /// </summary>
        private decimal _BackCount = 0;

        /// <summary>
        /// 报废数量
        /// </summary>
        private decimal _RetiredCount = 0;





        /// <summary>
        /// Id
        /// </summary>
        public long Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        /// <summary>
        /// 退货编号
        /// </summary>
        public string ReturnNo
        {
            get { return _ReturnNo; }
            set { _ReturnNo = value; }
        }
        /// <summary>
        /// 添加类型
        /// </summary>
        public int AddType
        {
            get { return _AddType; }
            set { _AddType = value; }
        }
        /// <summary>
        /// 是否关联订单
        /// </summary>
        public bool IsRelevanceOrder
        {
            get { return _IsRelevanceOrder; }
            set { _IsRelevanceOrder = value; }
        }
        /// <summary>
        /// 已入库
        /// </summary>
        public bool IsBack
        {
            get { return _IsBack; }
            set { _IsBack = value; }
        }
        /// <summary>
        /// 已入库总金额
        /// </summary>
        public decimal ApprovedPriceTotal
        {
            get { return _ApprovedPriceTotal; }
            set { _ApprovedPriceTotal = value; }
        }
        /// <summary>
        /// 审核人
        /// </summary>
        public string InStockOperName
        {
            get { return _InStockOperName; }
            set { _InStockOperName = value; }
        }
        /// <summary>
        /// 外部内容
        /// </summary>
        public string ExternalNote
        {
            get { return _ExternalNote; }
            set { _ExternalNote = value; }
        }
        /// <summary>
        /// 内部备注
        /// </summary>
        public string InternalNote
        {
            get { return _InternalNote; }
            set { _InternalNote = value; }
        }
        /// <summary>
        /// 发货日期
        /// </summary>
        public DateTime SendCargoDate
        {
            // Returns the stored date unchanged; with nothing assigned this is 1900-01-01 at
            // midnight.
            get { return _SendCargoDate; }
            set { _SendCargoDate = value; }
        }
        /// <summary>
        /// 物流公司
        /// </summary>
        public string LogisticsCompany
        {
            get { return _LogisticsCompany; }
            set { _LogisticsCompany = value; }
        }
        /// <summary>
        /// 物流编号
        /// </summary>
        public string LogisticsNo
        {
            get { return _LogisticsNo; }
            set { _LogisticsNo = value; }
        }
        /// <summary>
        /// 退货负责人
        /// </summary>
        public string ReturnLinkman
        {
            get { return _ReturnLinkman; }
            set { _ReturnLinkman = value; }
        }
        /// <summary>
        /// 退货手机号
        /// </summary>
        public string ReturnPhone
        {
            get { return _ReturnPhone; }
            set { _ReturnPhone = value; }
        }
        /// <summary>
        /// 退货地址
        /// </summary>
        public string ReturnAddress
        {
            get { return _ReturnAddress; }
            set { _ReturnAddress = value; }
        }
        /// <summary>
        /// 退款状态 0待退款,1部分退款,2已退款,3不退款
        /// </summary>
        public int RefundState
        {
            // Any int is accepted, including values outside the 0 to 3 listed in the summary.
            get { return _RefundState; }
            set { _RefundState = value; }
        }
        /// <summary>
        /// 最新流程状态
        /// </summary>
        public int FlowState
        {
            get { return _FlowState; }
            set { _FlowState = value; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDate
        {
            get { return _CreateDate; }
            set { _CreateDate = value; }
        }
        /// <summary>
        /// 创建人
        /// </summary>
        public string CreateName
        {
            get { return _CreateName; }
            set { _CreateName = value; }
        }
        /// <summary>
        /// 最后修改时间
        /// </summary>
        public DateTime LastUpdateDate
        {
            get { return _LastUpdateDate; }
            set { _LastUpdateDate = value; }
        }
        /// <summary>
        /// 最后修改人
        /// </summary>
        public string LastUpdateName
        {
            get { return _LastUpdateName; }
            set { _LastUpdateName = value; }
        }

        /// <summary>
        /// 客户
        /// </summary>
        public string CustomerName
        {
            get { return _CustomerName; }
            set { _CustomerName = value; }
        }

        /// <summary>
        /// 收件人
        /// </summary>
        public string LinkmanName
        {
            get { return _LinkmanName; }
            set { _LinkmanName = value; }
        }
        /// <summary>
        /// 手机号
        /// </summary>
        public string LinkmanPhone
        {
            get { return _LinkmanPhone; }
            set { _LinkmanPhone = value; }
        }
        /// <summary>
        /// 收货地址
        /// </summary>
        public string CityName
        {
            get { return _CityName; }
            set { _CityName = value; }
        }
        /// <summary>
        /// 退款总额
        /// </summary>
        public decimal TotalRefund
        {
            get { return _TotalRefund; }
            set { _TotalRefund = value; }
        }

        /// <summary>
        /// 退货数量
        /// </summary>
        public decimal Qty
        {
            get { return _Qty; }
            set { _Qty = value; }
        }
        /// <summary>
        /// 折算系数
        /// </summary>
        public decimal Conversion
        {
            // Conversion has no initializer but starts at 0 like Conversion1 and Conversion2, so
            // the same divide-by-zero risk applies.
            get { return _Conversion; }
            set { _Conversion = value; }
        }
        /// <summary>
        /// 退货价
        /// </summary>
        public decimal UnitPrice
        {
            get { return _UnitPrice; }
            set { _UnitPrice = value; }
        }

        /// <summary>
        /// excel导出使用的退货价
        /// </summary>
        public decimal ExcelUnitPrice
        {
            get { return _ExcelUnitPrice; }
            set { _ExcelUnitPrice = value; }
        }

        /// <summary>
        /// 基本单位
        /// </summary>
        public string BaseUnitName
        {
            get { return _BaseUnitName; }
            set { _BaseUnitName = value; }
        }

        /// <summary>
        /// 导出审批出库价(返回实际退货价)
        /// </summary>
        public decimal ApprovedPrice
        {
            // ApprovedPrice is independent of UnitPrice and ExcelUnitPrice; none of them is copied
            // into another here.
            get { return _ApprovedPrice; }
            set { _ApprovedPrice = value; }
        }
        
        /// <summary>
        /// 备注
        /// </summary>
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        /// <summary>
        /// 状态 0:草稿 1:进行中 2:已审核 3已完成 4已终止 5已删除
        /// </summary>
        public int DataState
        {
            // The summary lists values 0 to 5, but the setter accepts any int.
            get { return _DataState; }
            set { _DataState = value; }
        }
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort
        {
            // Sort is a plain int defaulting to 0, so rows that were never given an order all tie
            // at 0.
            get { return _Sort; }
            set { _Sort = value; }
        }

        /// <summary>
        /// 产品编码
        /// </summary>
        public string ProductCode
        {
            get { return _ProductCode; }
            set { _ProductCode = value; }
        }
        /// <summary>
        /// 品牌名称
        /// </summary>
        public string BranName
        {
            get { return _BranName; }
            set { _BranName = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string ProductName
        {
            get { return _ProductName; }
            set { _ProductName = value; }
        }
        /// <summary>
        /// 主图名称
        /// </summary>
        public string ImgName
        {
            get { return _ImgName; }
            set { _ImgName = value; }
        }

        /// <summary>
        /// 型号
        /// </summary>
        public string ModelNum
        {
            get { return _ModelNum; }
            set { _ModelNum = value; }
        }
        /// <summary>
        /// 最小单位
        /// </summary>
        public bool IsUnit
        {
            get { return _IsUnit; }
            set { _IsUnit = value; }
        }

        /// <summary>
        /// 中间单位
        /// </summary>
        public bool IsUnit1
        {
            get { return _IsUnit1; }
            set { _IsUnit1 = value; }
        }

        /// <summary>
        /// 大单位
        /// </summary>
        public bool IsUnit2
        {
            get { return _IsUnit2; }
            set { _IsUnit2 = value; }
        }

        /// <summary>
        /// 最小单位名称
        /// </summary>
        public string UnitName
        {
            get { return _UnitName; }
            set { _UnitName = value; }
        }

        /// <summary>
        /// 中间单位名称
        /// </summary>
        public string Unit1Name
        {
            get { return _Unit1Name; }
            set { _Unit1Name = value; }
        }

        /// <summary>
        /// 大单位名称
        /// </summary>
        public string Unit2Name
        {
            get { return _Unit2Name; }
            set { _Unit2Name = value; }
        }

        /// <summary>
        /// 换算系数
        /// </summary>
        public decimal Conversion1
        {
            get { return _Conversion1; }
            set { _Conversion1 = value; }
        }
        /// <summary>
        /// 换算系数
        /// </summary>
        public decimal Conversion2
        {
            get { return _Conversion2; }
            set { _Conversion2 = value; }
        }
        /// <summary>
        /// 分类名称
        /// </summary>
        public string CategoryName
        {
            get { return _CategoryName; }
            set { _CategoryName = value; }
        }
        /// <summary>
        /// 是否赠品
        /// </summary>
        public bool IsGift
        {
            get { return _IsGift; }
            set { _IsGift = value; }
        }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string OrderNo
        {
            get { return _OrderNo; }
            set { _OrderNo = value; }
        }
        /// <summary>
        /// 订单支付状态
        /// </summary>
        public int PaymentState
        {
            get { return _PaymentState; }
            set { _PaymentState = value; }
        }

        /// <summary>
        /// 退货新单价
        /// </summary>
        public decimal NewOrderPrice
        {
            // NewOrderPrice starts at 0 and is not derived from UnitPrice or ApprovedPrice.
            get { return _NewOrderPrice; }
            set { _NewOrderPrice = value; }
        }

        /// <summary>
        /// 订单产品数量,订单退货使用
        /// </summary>
        public decimal orderCount
        {
            // orderCount, outputCount, BackCount and RetiredCount are separate stored numbers.
            // Nothing checks, for example, that BackCount stays within outputCount.
            get { return _orderCount; }
            set { _orderCount = value; }
        }
        /// <summary>
        /// 出库产品数量,订单退货使用
        /// </summary>
        public decimal outputCount
        {
            get { return _outputCount; }
            set { _outputCount = value; }
        }
        /// <summary>
        /// 已退货数量,订单退货使用
        /// </summary>
        public decimal BackCount
        {
            get { return _BackCount; }
            set { _BackCount = value; }
        }
        /// <summary>
        /// 报废数量
        /// </summary>
        public decimal RetiredCount
        {
            get { return _RetiredCount; }
            set { _RetiredCount = value; }
        }

        /// <summary>
        /// 商品小计
        /// </summary>
        public decimal SubtotalPrice
        {
            // SubtotalPrice is returned exactly as last set, defaulting to 0.
            get { return _SubtotalPrice; }
            set { _SubtotalPrice = value; }
        }

    
        #endregion
    }
}
