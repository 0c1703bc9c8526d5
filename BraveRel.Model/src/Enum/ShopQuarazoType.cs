/*
 * Shop kind: Manufacturers (0, also the unset value), Agency (1) or Supplier (2).
 */
using System;

namespace BraveRel.Model.Enum
{
    public enum ShopQuarazoType
    {
        Manufacturers = 0,

        Agency = 1,

        Supplier = 2,
    }
}
