/*
 * Reconciliation status: unset (0, shown as a dash), awaiting confirmation (1), confirmed (2) or
 * voided (3).
 */
using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    public enum ReconciliationState
    {
        [Description("-")]
        None = 0,

        [Description("待确认")]
        Wait = 1,

        [Description("已确认")]
        Confirm = 2,

        [Description("已作废")]
        Cancel = 3
    }
}
