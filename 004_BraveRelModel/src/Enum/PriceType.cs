using System;
using BraveRel.Model.Enum;
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// Which price a value refers to. 0 means no price type is chosen.
    /// </summary>
    public enum PriceType
    {
        /// <summary>
        /// The zero default, so an unset field reads as None.
        /// </summary>
        None = 0,
        MarketPrice = 1,
        CostPrice = 2,
        LevelPrice = 3,
        ClientPrice = 4
    }
}
