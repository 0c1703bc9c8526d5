using System;
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// Lifecycle state of a promotion. There is no zero value, so 0 is not a valid state.
    /// </summary>
    public enum PromotionState
    {
        Start = 1,

        NoStart = 2,

        Overdue = 3,

        Cancel = 4,
        // BLL PromotionDataBll, RecommandMatchBLL: same values
        InProgress = 1,
        Effective = 1,
        NotStart = 2,
        Expired = 3,
        Toinvalid = 4,
        // DAL PromotionDataDal: = Start, NoStart, Overdue
        进行中 = 1,
        即将开始 = 2,
        已结束 = 3
    }
}
