/*
 * Kinds of notice sent about a change to a parent product: a price change (1) or a takedown from
 * sale (2), going by the Descriptions.
 */
using System;
using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    public enum ProductParentChangeNoticeEnum
    {
        [Description("价格变动")]
        Price = 1,

        [Description("下架通知")]
        Putaway = 2
    }
}
