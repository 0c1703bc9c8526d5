/*
 * Presale status: not started (0), running (1), ended (2), paused (3), voided (4), plus
 * ALREADY_PAY (5). Many names alias these codes, so stored numbers compare equal across them. For
 * example, IN, OnGoingActive, IN_PROGRESS, Normal, Been and Going all equal Start (1).
 */
using System;
using System.ComponentModel;
namespace BraveRel.Model.Enum
{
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
        Scrap = 4,
        // BLL SalesPresellBll, ShoppingCartDataBll: same values
        [Description("未开始")]
        NOTSTART = 0,
        [Description("未开始")]
        NotStarted = 0,
        [Description("进行中")]
        IN = 1,
        [Description("进行中")]
        OnGoingActive = 1,
        [Description("结束")]
        END = 2,
        [Description("暂停")]
        PAUSE = 3,
        [Description("作废")]
        VOID = 4,
        // DAL SalesPresellDal: IN_PROGRESS = Start, IS_OVER = End
        [Description("进行中")]
        IN_PROGRESS = 1,
        [Description("结束")]
        IS_OVER = 2,
        /// <summary>
        /// ALREADY_PAY is the only member with code 5 and carries no Description.
        /// </summary>
        ALREADY_PAY = 5,
        // WebService: = Start
        [Description("进行中")]
        Normal = 1,
        [Description("进行中")]
        Been = 1,
        [Description("进行中")]
        Going = 1
    }

}
