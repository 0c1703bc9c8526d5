/*
 * Captures one electronic waybill print: who printed it (the manufacturer, member and customer
 * Guids), when, which order and stock number it covers, and the carrier codes returned for it.
 * Every property is a direct field accessor, so values are kept exactly as given with no parsing
 * or validation. OrderId is a string here, while DistributionOrderProduct keeps its OrderId as a
 * long.
 */
using System;

namespace BraveRel.Model
{		
	/// <summary>
    /// 电子面单使用日志
	/// </summary>
	[Serializable]
	public class EDLog
	{
		private System.Guid _id;
		private System.Guid _manufacturersid;
        /// <summary>
        /// Stored next to CustomerId as a separate Guid. The two are not checked against each
        /// other, and either may stay Guid.Empty.
        /// </summary>
        private System.Guid _quarazoDataId;
		private System.Guid _customerid;
		/// <summary>
		/// Defaults to DateTime.MinValue; nothing here records the actual moment of printing.
		/// </summary>
		private System.DateTime _printtime;
		private string _orderNo;
		/// <summary>
		/// Held as a string, so no numeric conversion happens here and any text, including null, is
		/// kept.
		/// </summary>
		private string _orderid;
		private string _stockNo;
		private string _logisticsCompany;
		private string _description;
		private string _markdestination;
		private string _logisticcode;
		private string _ordercode;
		/// <summary>
		/// Kept separate from OrderCode and LogisticCode; the three strings are not compared with
		/// each other.
		/// </summary>
		private string _kdnordercode;
		/// <summary>
		/// An int here, while KdLogisticsCompanyExtension keeps PayType as a string, so converting
		/// between the two is up to the caller.
		/// </summary>
		private int _paytype;
	    /// <summary>
	    /// Holds every sub-document code in one string. This class neither splits nor joins them,
	    /// so whoever writes the value decides the separator.
	    /// </summary>
	    private string _subOrderCodes;
	    /// <summary>
	    /// A new instance holds 0, which is neither of the documented print types 1 or 2.
	    /// </summary>
	    private int _printType;

        /// <summary>
        /// 主键
        /// </summary>
        public System.Guid Id 
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 制造商Id
        /// </summary>
        public System.Guid ManufacturersId 
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        /// <summary>
        /// 会员ID
        /// </summary>
        public System.Guid QuarazoDataId
        {
            get { return _quarazoDataId; }
            set { _quarazoDataId = value; }
        }
        /// <summary>
        /// 客户Id
        /// </summary>
        public System.Guid CustomerId 
        {
            get { return _customerid; }
            set { _customerid = value; }
        }
        /// <summary>
        /// 打印时间
        /// </summary>
        public System.DateTime PrintTime 
        {
            get { return _printtime; }
            set { _printtime = value; }
        }
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo 
        {
            get { return _orderNo; }
            set { _orderNo = value; }
        }
        /// <summary>
        /// 订单Id
        /// </summary>
        public string OrderId 
        {
            get { return _orderid; }
            set { _orderid = value; }
        }
        /// <summary>
        /// 货号
        /// </summary>
        public string StockNo 
        {
            get { return _stockNo; }
            set { _stockNo = value; }
        }
        /// <summary>
        /// 物流公司
        /// </summary>
        public string LogisticsCompany 
        {
            get { return _logisticsCompany; }
            set { _logisticsCompany = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Description 
        {
            get { return _description; }
            set { _description = value; }
        }
        /// <summary>
        /// 目的地
        /// </summary>
        public string MarkDestination 
        {
            get { return _markdestination; }
            set { _markdestination = value; }
        }
        /// <summary>
        /// 物流编码
        /// </summary>
        public string LogisticCode 
        {
            get { return _logisticcode; }
            set { _logisticcode = value; }
        }
        /// <summary>
        /// 订单编码
        /// </summary>
        public string OrderCode 
        {
            get { return _ordercode; }
            set { _ordercode = value; }
        }
        /// <summary>
        /// 快递鸟订单号
        /// </summary>
        public string KDNOrderCode 
        {
            get { return _kdnordercode; }
            set { _kdnordercode = value; }
        }
        /// <summary>
        /// 运费支付方式
        /// </summary>
        public int PayType 
        {
            get { return _paytype; }
            set { _paytype = value; }
        }
        /// <summary>
        /// 子单据编码
        /// </summary>
	    public string SubOrderCodes
	    {
	        get { return _subOrderCodes; }
	        set { _subOrderCodes = value; }
	    }
        /// <summary>
        /// 打印类型（1：电子面单，2：菜鸟自己面单）
        /// </summary>
	    public int PrintType
	    {
	        get { return _printType; }
	        set { _printType = value; }
	    }
	}
}
