/*
 * Activity timing state: not started (0, also the unset value), started (1) or ended (2).
 */
using System;
namespace BraveRel.Model.Enum
{
    public enum SecondPageActivityState
    {
        NoStart = 0,

        Start = 1,

        End = 2
    }
}
