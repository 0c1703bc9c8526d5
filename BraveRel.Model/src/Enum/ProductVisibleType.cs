/*
 * Whether a visibility rule targets a category (Categoty, 1) or a single product (2).
 */
using System;
using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    public enum ProductVisibleType
    {
        [Description("分类")]
        Categoty = 1,
        
        [Description("商品")]
        Product = 2
    }
}
