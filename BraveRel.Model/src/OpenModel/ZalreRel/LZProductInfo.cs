using System.Collections.Generic;

namespace BraveRel.Model.OpenModel.ZalreRel
{
    /// <summary>
    /// Adds units, specs and level prices to the inherited product fields. The lists stay null
    /// until assigned.
    /// </summary>
    public class LZProductInfo : ProductInfoBase
    {
        /// <summary>
        /// 单位新增 20170828
        /// </summary>
        public List<ProductUnitInfo> UnitList { get; set; }

        /// <summary>
        /// 商品属性
        /// </summary>
        public List<ProductSpecInfo> SpecList { get; set; }

        /// <summary>
        /// 商品等级价
        /// </summary>
        public List<ProductLevelPriceInfo> LevelList { get; set; }
    }

    /// <summary>
    /// 商品单位信息
    /// </summary>
    public class ProductUnitInfo
    {
        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 0 大单位 1 小单位
        /// </summary>
        public int UnitType { get; set; }

        /// <summary>
        /// 转换得出的单位数
        /// </summary>
        public decimal Conversion { get; set; }

        /// <summary>
        /// 是不是售卖单位
        /// </summary>
        public bool IsUnit { get; set; }
    }

    /// <summary>
    /// 商品属性
    /// </summary>
    public class ProductSpecInfo
    {
        /// <summary>
        /// 属性名称
        /// </summary>
        public string SpecName { get; set; }

        /// <summary>
        /// 属性名称排序
        /// </summary>
        public int SpecNameIndex { get; set; }

        /// <summary>
        /// 属性值
        /// </summary>
        public string SpecValue { get; set; }

        /// <summary>
        /// 属性值排序
        /// </summary>
        public int SpecValueIndex { get; set; }
    }
}
