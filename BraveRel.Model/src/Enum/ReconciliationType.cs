/*
 * How a reconciliation was confirmed: by hand (1) or automatically (2). The value 0 shows as a
 * dash.
 */
using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    public enum ReconciliationType
    {
        [Description("-")]
        None = 0,

        [Description("手动确认")]
        Manual = 1,

        [Description("自动确认")]
        Auto = 2
    }
}
