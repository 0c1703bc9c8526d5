using System.Collections.Generic;

namespace BraveRel.Model.OpenModel
{
    /// <summary>
    /// A shipment header with its detail lines. invoiceDetail is not initialized, so it can be
    /// null.
    /// </summary>
    public class InvoiceOrder
    {
        public Invoice invoice { get; set; }
        public List<InvoiceDetail> invoiceDetail { get; set; }
    }

    /// <summary>
    /// 发货单主要信息
    /// </summary>
    public class Invoice
    {
        /// <summary>
        /// 发货单货号
        /// </summary>
        public string StockNo { get; set; }

        /// <summary>
        /// SalesName has no summary; it is a plain string on the shipment header.
        /// </summary>
        public string SalesName { get; set; }

        /// <summary>
        /// ERP订单编号
        /// </summary>
        public string ErpOutOrderNo { get; set; }

        /// <summary>
        /// 快递单号
        /// </summary>
        public string LogisticsNo { get; set; }

        /// <summary>
        /// 快递公司
        /// </summary>
        public string LogisticsCompanyName { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }

    /// <summary>
    /// 单据明细信息
    /// </summary>
    public class InvoiceDetail
    {
        /// <summary>
        /// 订单Id
        /// </summary>
        public string OrderId { get; set; }
        /// <summary>
        /// 订单数量
        /// </summary>
        public decimal OrderCount { get; set; }
        /// <summary>
        /// 订单详情Id
        /// </summary>
        public string OrderDetailId { get; set; }
        /// <summary>
        /// 发货单主键
        /// </summary>
        public string StockNo { get; set; }
    }
}
