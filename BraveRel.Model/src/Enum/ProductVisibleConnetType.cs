/*
 * What a product-visibility rule is tied to: a customer level (1), a region (2) or a single
 * customer (3).
 */
using System;
using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    public enum ProductVisibleConnetType
    {
        [Description("客户级别")]
        Level = 1,

        [Description("地区")]
        Area = 2,
        
        [Description("客户")]
        Customer = 3
    }
}
