/*
 * Whether a price record was added (1), modified (2) or deleted (3). New, Edit and Remove are
 * same-valued aliases with matching Descriptions, so either name stores the same number.
 */
using System;
using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    public enum ProductPriceRecordUpdateTypeEnum
    {
        [Description("增加")]
        Append = 1,

        [Description("修改")]
        Update = 2,

        [Description("删除")]
        Delete = 3,
        // DAL ProductPriceRecordDal: = Append, Update, Delete
        [Description("增加")]
        New = 1,
        [Description("修改")]
        Edit = 2,
        [Description("删除")]
        Remove = 3
    }
}
