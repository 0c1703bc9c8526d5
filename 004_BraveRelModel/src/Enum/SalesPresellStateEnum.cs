using System;
using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// State of a presale. It starts at 0, so a new presale defaults to not started.
    /// </summary>
    public enum SalesPresellStateEnum
    {
        [Description("未开始")]
        NoStart = 0,
        [Description("进行中")]
        Start = 1,
        [Description("结束")]
        End = 2,
        [Description("暂停")]
        Disable = 3,
        [Description("作废")]
        Scrap = 4
    }

}
