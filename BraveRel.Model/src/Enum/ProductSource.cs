/*
 * Where a product comes from: self-operated (1), a distributor (2), a supplier (3) or the supply
 * centre (4).
 */
using System;
using BraveRel.Model.Enum;
using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    public enum ProductSource
    {
        /// <summary>
        /// All is 0, so a field that was never set reads as All.
        /// </summary>
        [Description("全部")]
        All = 0,

        [Description("自营")]
        Self = 1,

        [Description("经销商")]
        Agency = 2,

        [Description("供应商")]
        Supplier = 3,

        [Description("货源中心")]
        SupplyCenter = 4
    }
}
