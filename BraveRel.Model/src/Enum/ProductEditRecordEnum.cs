/*
 * Kinds of product edit that get recorded, each with a Chinese Description for display, such as an
 * initial distributor setup or a level-price change.
 */
using System;
using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    public enum ProductEditRecordEnum
    {
        /// <summary>
        /// Zero is the value of an unset field and displays as a dash.
        /// </summary>
        [Description("-")]
        None = 0,

        [Description("经销商初始化商品")]
        AgencyInitPro = 1,
        
        [Description("修改级别价")]
        Level = 2,
        
        [Description("修改级别价折扣")]
        LevelDiscount = 3,
        
        [Description("市场价价格模式")]
        FormulaMarketPrice = 4,
    }
}
