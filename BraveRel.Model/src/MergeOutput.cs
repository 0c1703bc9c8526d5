/*
 * Describes a merged shipment document as a serializable entity. Field-backed properties hold its
 * own values: manufacturer, customer, number, address and logistics keys, flags and print count.
 * Auto-properties hold extra display values such as the customer name and area, related order and
 * output numbers, logistics numbers, ProductTotalSum and preformatted time strings. Most
 * properties carry a [Description] label that readers of System.ComponentModel metadata can use as
 * a caption. LogisticsStateName is the only branching logic: it maps the integer LogisticsState to
 * a label through EnumLogisticsState.
 */
using System;
using System.ComponentModel;

namespace BraveRel.Model
{
    /// <summary> 
    /// 合并发货单(MergeOutput)实体类
    /// </summary>
    [Serializable]
    public class MergeOutput
    {
        #region 字段定义
        /// <summary>
        /// Until they are assigned, the Guid fields hold Guid.Empty, strings hold null, numbers
        /// hold 0 and _createtime holds DateTime.MinValue.
        /// </summary>
        private Guid _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        private string _mergeoutputno;
        /// <summary>
        /// Both 64-bit keys are also exposed as text through ReceiveAddressIdStr and
        /// LogisticsCompanyIdStr.
        /// </summary>
        private Int64 _receiveaddressid;
        private Int64 _logisticscompanyid;
        /// <summary>
        /// _mergeoutputsource is a bare integer, and this class gives it no mapping.
        /// </summary>
        private Int32 _mergeoutputsource;
        /// <summary>
        /// _ismergeoutput and _release are independent flags; setting one never changes the other.
        /// </summary>
        private bool _ismergeoutput;
        private DateTime _createtime;
        private string _creater;
        private string _remark;
        private bool _release;
        private string _communication;
        /// <summary>
        /// _printcount is only stored; nothing in this class increments it.
        /// </summary>
        private Int32 _printcount;
        #endregion

        #region 构造函数
        /// <summary>
        /// 合并发货单(MergeOutput)构造函数
        /// </summary>
        public MergeOutput()
        {
        }
        #endregion

        #region 属性

        /// <summary>
        /// Id
        /// </summary>
        [Description("Id")]
        public Guid Id { get { return _id; } set { _id = value; } }

        /// <summary>
        /// ManufacturersId
        /// </summary>
        [Description("ManufacturersId")]
        public Guid ManufacturersId { get { return _manufacturersid; } set { _manufacturersid = value; } }

        /// <summary>
        /// CustomerId
        /// </summary>
        [Description("CustomerId")]
        public Guid CustomerId { get { return _customerid; } set { _customerid = value; } }

        /// <summary>
        /// MergeOutputNo
        /// </summary>
        [Description("MergeOutputNo")]
        public string MergeOutputNo { get { return _mergeoutputno; } set { _mergeoutputno = value; } }

        /// <summary>
        /// ReceiveAddressId
        /// </summary>
        [Description("ReceiveAddressId")]
        public Int64 ReceiveAddressId { get { return _receiveaddressid; } set { _receiveaddressid = value; } }

        /// <summary>
        /// Computed from ReceiveAddressId on each read and has no setter, so an unset key renders
        /// as "0" rather than as an empty string.
        /// </summary>
        [Description("ReceiveAddressIdStr")]
        public string ReceiveAddressIdStr { get { return ReceiveAddressId.ToString(); } }

        /// <summary>
        /// 物流公司Id
        /// </summary>
        [Description("物流公司Id")]
        public Int64 LogisticsCompanyId { get { return _logisticscompanyid; } set { _logisticscompanyid = value; } }

        /// <summary>
        /// Renders LogisticsCompanyId as text in the same way, also without a setter.
        /// </summary>
        [Description("LogisticsCompanyIdStr")]
        public string LogisticsCompanyIdStr { get { return LogisticsCompanyId.ToString(); } }

        /// <summary>
        /// MergeOutputSource
        /// </summary>
        [Description("MergeOutputSource")]
        public Int32 MergeOutputSource { get { return _mergeoutputsource; } set { _mergeoutputsource = value; } }

        /// <summary>
        /// IsMergeOutput
        /// </summary>
        public bool IsMergeOutput { get { return _ismergeoutput; } set { _ismergeoutput = value; } }

        /// <summary>
        /// CreateTime
        /// </summary>
        [Description("CreateTime")]
        public DateTime CreateTime { get { return _createtime; } set { _createtime = value; } }

        /// <summary>
        /// Creater
        /// </summary>
        [Description("Creater")]
        public string Creater { get { return _creater; } set { _creater = value; } }

        /// <summary>
        /// Remark
        /// </summary>
        [Description("Remark")]
        public string Remark { get { return _remark; } set { _remark = value; } }

        /// <summary>
        /// Release
        /// </summary>
        [Description("Release")]
        public bool Release { get { return _release; } set { _release = value; } }

        /// <summary>
        /// Communication
        /// </summary>
        public string Communication { get { return _communication; } set { _communication = value; } }

        /// <summary>
        /// 打印次数
        /// </summary>
        public Int32 PrintCount { get { return _printcount; } set { _printcount = value; } }

        /// <summary>
        /// RoomId carries no [Description] label, and neither do the linkman name and phone below,
        /// unlike most properties here.
        /// </summary>
        public Guid RoomId { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        [Description("客户名称")]
        public string CustomerName { get; set; }

        public string CustomerLinkmanName { get; set; }

        public string CustomerLinkmanPhone { get; set; }

        /// <summary>
        /// 客户区域
        /// </summary>
        [Description("客户区域")]
        public string AttributionAreaName { get; set; }

        /// <summary>
        /// 关联订单
        /// </summary>
        [Description("关联订单")]
        public string OrderNos { get; set; }

        /// <summary>
        /// 关联出库发货单
        /// </summary>
        [Description("关联出库发货单")]
        public string OutputNos { get; set; }

        /// <summary>
        /// 物流单号
        /// </summary>
        [Description("物流单号")]
        public string LogisticsNos { get; set; }

        /// <summary>
        /// 物流状态（1：待审核 2:待发货 3:待收货 4:已收货）
        /// </summary>
        public int LogisticsState { get; set; }
        /// <summary>
        /// 物流状态
        /// </summary>
        [Description("物流状态")]
        public string LogisticsStateName
        {
            // Recomputed from LogisticsState on every read, so assigning a new state changes the
            // label at once.
            get
            {
                // Each enum member is cast to int so the switch can compare the stored integer
                // against constant case labels.
                switch (LogisticsState)
                {
                    // For example, LogisticsState set to (int)EnumLogisticsState.待发货 returns the
                    // label "待发货".
                    case (int)EnumLogisticsState.待发货:
                        return "待发货";
                    case (int)EnumLogisticsState.待收货:
                        return "待收货";
                    case (int)EnumLogisticsState.已收货:
                        return "已收货";
                    // The two partial states get their own labels alongside the three whole ones.
                    case (int)EnumLogisticsState.部分待发货:
                        return "部分待发货";
                    case (int)EnumLogisticsState.部分待收货:
                        return "部分待收货";
                    // Any integer the five cases do not match, including 0 from an unset property,
                    // yields an empty string rather than an error.
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// 发货时间
        /// </summary>
        [Description("发货时间")]
        public string ShipmentsTimesStr { get; set; }

        /// <summary>
        /// 商品出库金额
        /// </summary>
        [Description("商品出库金额")]
        public decimal ProductTotalSum { get; set; }

        /// <summary>
        /// 出库时间
        /// </summary>
        [Description("出库时间")]
        public string CreateTimeStr { get; set; }
        #endregion


    }
}
