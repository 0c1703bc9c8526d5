/*
 * Flags a product as standard (0, also the value of an unset field) or as having a custom
 * specification (1).
 */
using System;
using BraveRel.Model.Enum;
namespace BraveRel.Model.Enum
{
    public enum ProductCustomType
    {
        Normal = 0,
        CustomSpec = 1
    }
}
