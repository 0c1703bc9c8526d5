using System.Collections.Generic;

namespace BraveRel.Model.Report
{
    /// <summary>
    /// Shared shape for the product analysis reports (category, label, sale, boom). Decimal counts
    /// allow fractional quantities.
    /// </summary>
    public class ProAnalysisBaseData
    {
        #region 销售品项
        /// <summary>
        /// 品项数量
        /// </summary>
        public decimal TotalQuantity { get; set; }

        /// <summary>
        /// 销售品项金额
        /// </summary>
        public decimal TotalSaleMoneys { get; set; }

        /// <summary>
        /// 订单总单数
        /// </summary>
        public decimal OrderCount { get; set; }
        /// <summary>
        /// 赠送数量
        /// </summary>
        public decimal PenQuantity { get; set; }
        /// <summary>
        /// 购买客户数
        /// </summary>
        public decimal CustCount { get; set; }
        /// <summary>
        /// 人均购买数量
        /// </summary>
        public decimal CustQuantity { get; set; }

        #region 上下极限
        /// <summary>
        /// 单品最高销售额
        /// </summary>
        public decimal MaxSaleMoneys { get; set; }
        /// <summary>
        /// 单品最高销售额Key
        /// </summary>
        public string MaxSaleMoneysKey { get; set; }

        /// <summary>
        /// Each Max/Min value has a matching Key and Percent. The Key fields have no default here,
        /// so they stay null when no product qualifies, unlike the "--" defaults elsewhere.
        /// </summary>
        public decimal MaxSaleMoneysPercent { get; set; }
        /// <summary>
        /// 单品最低销售额
        /// </summary>
        public decimal MinSaleMoneys { get; set; }
        /// <summary>
        /// 单品最低销售额Key
        /// </summary>
        public string MinSaleMoneysKey { get; set; }
        /// <summary>
        /// MinSaleMoneysPercent has the same pairing as the max: MinSaleMoneys, MinSaleMoneysKey
        /// and this share belong together.
        /// </summary>
        public decimal MinSaleMoneysPercent { get; set; }

        /// <summary>
        /// 单品最高数量
        /// </summary>
        public decimal MaxQuantityQty { get; set; }
        /// <summary>
        /// 单品最高销售数量Key
        /// </summary>
        public string MaxQuantityKey { get; set; }
        /// <summary>
        /// The max quantity value is named MaxQuantityQty while the min is MinQuantity; the names
        /// are not symmetric.
        /// </summary>
        public decimal MaxQuantityPercent { get; set; }
        /// <summary>
        /// 单品最低数量
        /// </summary>
        public decimal MinQuantity { get; set; }
        /// <summary>
        /// 单品最低销售数量Key
        /// </summary>
        public string MinQuantityKey { get; set; }

        /// <summary>
        /// The percent fields are decimals with no scale fixed here. Whether 25 or 0.25 means a
        /// quarter is up to the producer.
        /// </summary>
        public decimal MinQuantityPercent { get; set; }
        #endregion

        /// <summary>
        /// 平均销售额
        /// </summary>
        public decimal AvgSaleMoneys { get; set; }
        /// <summary>
        /// 平均销售量
        /// </summary>
        public decimal AvgQuantity { get; set; }
        #endregion

        /// <summary>
        /// 页码信息
        /// </summary>
        public int PageCount { get; set; } = 1;
        /// <summary>
        /// 数据信息
        /// </summary>
        public List<object> ListData { get; set; }
        /// <summary>
        /// 列头
        /// </summary>
        public List<ColumnInfo> Columns { get; set; }

    }
}
