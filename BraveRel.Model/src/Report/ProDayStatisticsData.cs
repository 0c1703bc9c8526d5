namespace BraveRel.Model.Report
{
    /// <summary>
    /// 商品统计数据
    /// </summary>
    public class OrderProStatisticsData
    {
        #region 绝对值
        /// <summary>
        /// 商品品项总数量
        /// </summary>
        public decimal TotalQty { get; set; }
        /// <summary>
        /// 订单数
        /// </summary>
        public int OrderCount { get; set; }
        /// <summary>
        /// 已下单客户数
        /// </summary>
        public int CustCount { get; set; }
        /// <summary>
        /// 人均购买量
        /// </summary>
        public decimal PerQty { get; set; }

        /// <summary>
        /// 客均购买量
        /// </summary>
        public decimal CustQty { get; set; }
        /// <summary>
        /// 总销售金额
        /// </summary>
        public decimal TotalSaleMoneys { get; set; }
        /// <summary>
        /// 预计毛利额
        /// </summary>
        public decimal GrossProfit { get; set; }
        /// <summary>
        /// 预计毛利率
        /// </summary>
        public decimal GrossRate { get; set; }
        /// <summary>
        ///已下单的终端
        /// </summary>
        public int VisitCustCount { get; set; }
        /// <summary>
        ///已下单的终端
        /// </summary>
        public int VisitCount { get; set; }
        /// <summary>
        ///下单率=已下单的终端/ 拜访终端数
        /// </summary>
        public decimal OrderRate { get; set; }
        #endregion

    }
    /// <summary>
    /// 商品统计增长率数据
    /// </summary>
    public class OrderProStatisticsGrowRateData
    {
        #region 当天数值
        /// <summary>
        /// 商品品项数量
        /// </summary>
        public decimal DayTotalQty { get; set; }
        /// <summary>
        /// 销售额
        /// </summary>
        public decimal DayTotalMoneys { get; set; }
        /// <summary>
        /// 已下单客户数
        /// </summary>
        public decimal DayCustCount { get; set; }
        /// <summary>
        /// 人均购买量
        /// </summary>
        public decimal DayPerQty { get; set; }
        /// <summary>
        /// 客均购买量
        /// </summary>
        public decimal DayCustQty { get; set; }
        /// <summary>
        /// 预毛利
        /// </summary>
        public decimal DayGrossProfit { get; set; }
        /// <summary>
        /// 预毛利率
        /// </summary>
        public decimal DayGrossRate { get; set; }
        /// <summary>
        /// DayVisitCustCount and DayVisitCount have no summary; they mirror VisitCustCount and
        /// VisitCount in OrderProStatisticsData, for one day.
        /// </summary>
        public int DayVisitCustCount { get; set; }
        /// <summary>
        /// The day-over-day and week-over-week growth fields below are strings defaulting to "--",
        /// so a missing prior-day or prior-week value displays as a dash instead of a rate.
        /// </summary>
        public int DayVisitCount { get; set; }
        /// <summary>
        /// 下单率
        /// </summary>
        public decimal DayOrderRate { get; set; }
        #endregion

        #region  相对于昨天
        /// <summary>
        /// 商品品项数量增长率
        /// </summary>
        public string DayTotalQty_GrowRate { get; set; } = "--";

        /// <summary>
        /// 销售额增长率
        /// </summary>
        public string DayTotalMoneys_GrowRate { get; set; } = "--";

        /// <summary>
        /// 已下单客户数增长率
        /// </summary>
        public string DayCustCount_GrowRate { get; set; } = "--";
        /// <summary>
        /// 人均购买量增长率
        /// </summary>
        public string DayPerQty_GrowRate { get; set; } = "--";

        /// <summary>
        /// 客均购买量增长率
        /// </summary>
        public string DayCustQty_GrowRate { get; set; } = "--";
        /// <summary>
        /// 预毛利增长率
        /// </summary>
        public string DayGrossProfit_GrowRate { get; set; } = "--";
        /// <summary>
        /// 预毛利率增长率
        /// </summary>
        public string DayGrossRate_GrowRate { get; set; } = "--";
        /// <summary>
        /// 已下单的终端增长率
        /// </summary>
        public string DayVisitCustCount_GrowRate { get; set; } = "--";
        /// <summary>
        /// 已下单的终端增长率
        /// </summary>
        public string DayVisitCount_GrowRate { get; set; } = "--";
        /// <summary>
        /// 下单率增长率
        /// </summary>
        public string DayOrderRate_GrowRate { get; set; } = "--";

        #endregion

        #region  相对上周同一天
        /// <summary>
        /// 商品品项数量增长率
        /// </summary>
        public string DayTotalQty_WeekGrowRate { get; set; } = "--";

        /// <summary>
        /// 销售额增长率
        /// </summary>
        public string DayTotalMoneys_WeekGrowRate { get; set; } = "--";

        /// <summary>
        /// 已下单客户数增长率
        /// </summary>
        public string DayCustCount_WeekGrowRate { get; set; } = "--";
        /// <summary>
        /// 人均购买量增长率
        /// </summary>
        public string DayPerQty_WeekGrowRate { get; set; } = "--";

        /// <summary>
        /// 客均购买量增长率
        /// </summary>
        public string DayCustQty_WeekGrowRate { get; set; } = "--";
        /// <summary>
        /// 预毛利增长率
        /// </summary>
        public string DayGrossProfit_WeekGrowRate { get; set; } = "--";
        /// <summary>
        /// 预毛利率增长率
        /// </summary>
        public string DayGrossRate_WeekGrowRate { get; set; } = "--";
        /// <summary>
        /// 已下单的终端增长率
        /// </summary>
        public string DayVisitCustCount_WeekGrowRate { get; set; } = "--";
        /// <summary>
        /// 已下单的终端增长率
        /// </summary>
        public string DayVisitCount_WeekGrowRate { get; set; } = "--";
        /// <summary>
        /// 下单率增长率
        /// </summary>
        public string DayOrderRate_WeekGrowRate { get; set; } = "--";
        #endregion

    }
}
