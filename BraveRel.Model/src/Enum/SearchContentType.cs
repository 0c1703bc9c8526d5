/*
 * Which field a search keyword applies to, from order number (1) through stock inventory name
 * (16). The fields span orders, customers, products, payments and stock documents.
 */
using System;
namespace BraveRel.Model.Enum
{
    public enum SearchContentType
    {
        OrderNo = 1,

        CustomerName = 2,

        Liknman = 3,

        Phone = 4,

        ProductName = 5,

        ProdcutCode = 6,

        ModelNum = 7,

        Keyword = 8,

        PaymentNo = 9,

        StockInNo = 10,

        StockRemark = 11,

        StockOutNo = 12,

        StockOutRemark = 13,

        StockInventoryNo = 14,

        StockInventoryRemark = 15,

        StockInventoryName = 16
    }
}
