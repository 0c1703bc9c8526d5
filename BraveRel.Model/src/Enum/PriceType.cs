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
        ClientPrice = 4,
        // BLL ProductDataBll.PromotionsAndFormulaPrice, ProductPriceRecordBll: CustomerPrice = ClientPrice
        CustomerPrice = 4,
        InOrder = 5,
        SalePrice = 6,
        // DAL ProductDataDal: = MarketPrice, CostPrice, LevelPrice, ClientPrice
        市场价 = 1,
        成本价 = 2,
        客户级别价 = 3,
        客户指定价 = 4
    }
}
