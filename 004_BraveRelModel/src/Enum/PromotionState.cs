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

        Cancel = 4
    }
}
