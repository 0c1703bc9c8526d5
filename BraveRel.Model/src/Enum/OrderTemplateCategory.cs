namespace BraveRel.Model.Enum
{
    /// <summary>
    /// There is no zero member, so a default value matches no category. The values run 1 to 16 with
    /// no gaps, and each one picks a print template kind. Renumbering would change what any stored
    /// number refers to.
    /// </summary>
    public enum OrderTemplateCategory
    {
        /// <summary>
        /// 客户订单模板
        /// </summary>
        Order = 1,

        /// <summary>
        /// 客户物流单
        /// </summary>
        Logistics = 2,

        /// <summary>
        /// 客户发货单
        /// </summary>
        Shipments = 3,

        /// <summary>
        /// 库存清单
        /// </summary>
        StockInventory = 4,

        /// <summary>
        /// 商品统计单
        /// </summary>
        OrderProductStatistics = 5,

        /// <summary>
        /// 退货单模板
        /// </summary>
        ReturnBill = 6,

        /// <summary>
        /// 入库单模板
        /// </summary>
        StockIn = 7,

        /// <summary>
        /// 出库单模板
        /// </summary>
        StockOut = 8,

        /// <summary>
        /// 采购单模板
        /// </summary>
        PurchaseOrders = 9,

        /// <summary>
        /// 退采购单模板
        /// </summary>
        RetPurchaseOrders = 10,

        /// <summary>
        /// 配货单模板
        /// </summary>
        DistributionOrder = 11,

        /// <summary>
        /// 合并配货单模板
        /// </summary>
        MergeOutput = 12,

        /// <summary>
        /// 商品列表模板
        /// </summary>
        OrderProductList = 13,

        /// <summary>
        /// 订单单据标签
        /// </summary>
        OrderLabel = 14,

        /// <summary>
        /// 供货单模板
        /// </summary>
        SupplierOrder = 15,

        /// <summary>
        /// 订单商品标签
        /// </summary>
        OrderProductLabel = 16
    }
}
