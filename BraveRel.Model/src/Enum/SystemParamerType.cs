/*
 * System parameter kinds; the only one is payment method (1).
 */
using System;

namespace BraveRel.Model.Enum
{
    public enum SystemParamerType
    {
        PayMethod = 1
    }
}
