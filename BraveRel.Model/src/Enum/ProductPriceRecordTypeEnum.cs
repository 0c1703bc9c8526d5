/*
 * Which price a price-record entry concerns: market (1), purchase or cost (2), level (3) or
 * customer-specific (4). VIP and AppointCustomer are aliases of 3 and 4 with the same
 * Descriptions.
 */
using System;
using System.ComponentModel;
namespace BraveRel.Model.Enum
{ 
    public enum ProductPriceRecordTypeEnum
    {
        [Description("市场价")]
        MarketPrice = 1,

        [Description("采购价")]
        CostPrice = 2,

        [Description("级别价")]
        LevelPrice = 3,

        [Description("客户指定价")]
        CustomerPrice = 4,
        // DAL ProductPriceRecordDal: = LevelPrice, CustomerPrice
        [Description("级别价")]
        VIP = 3,
        [Description("客户指定价")]
        AppointCustomer = 4
    }
}
