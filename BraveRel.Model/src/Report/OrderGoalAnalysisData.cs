using BraveRel.Model;

namespace BraveRel.Model.Report
{
    /// <summary>
    /// 订单目标分析数据
    /// </summary>
    public class OrderGoalAnalysisData
    {
        /// <summary>
        /// 总销售金额
        /// </summary>
        public decimal TotalSaleMoneys { get; set; }
        /// <summary>
        /// 总目标金额
        /// </summary>
        public decimal TargetTotalMoneys { get; set; }
        /// <summary>
        /// 总完成率
        /// </summary>
        public decimal CompletionRate { get; set; }
        /// <summary>
        /// 单月最高销售额
        /// </summary>
        public decimal MaxSaleMoneys { get; set; }
        /// <summary>
        /// 单月最高销售额Key
        /// </summary>
        public string MaxSaleMoneysKey { get; set; } = "--";
        /// <summary>
        /// 单月最低销售额
        /// </summary>
        public decimal MinSaleMoneys { get; set; }
        /// <summary>
        /// 单月最低销售额Key
        /// </summary>
        public string MinSaleMoneysKey { get; set; } = "--";
        /// <summary>
        /// 单月最高目标金额
        /// </summary>
        public decimal MaxTargetMoneys { get; set; }
        /// <summary>
        /// 单月最高目标金额Key
        /// </summary>
        public string MaxTargetMoneysKey { get; set; } = "--";
        /// <summary>
        /// 单月最低目标金额
        /// </summary>
        public decimal MinTargetMoneys { get; set; }
        /// <summary>
        /// 单月最低目标金额Key
        /// </summary>
        public string MinTargetMoneysKey { get; set; } = "--";
        /// <summary>
        /// 单月最高完成率
        /// </summary>
        public decimal MaxCompletionRate { get; set; }
        /// <summary>
        /// 单月最高完成率Key
        /// </summary>
        public string MaxCompletionRateKey { get; set; } = "--";
        /// <summary>
        /// 单月最低完成率
        /// </summary>
        public decimal MinCompletionRate { get; set; }
        /// <summary>
        /// 单月最低完成率Key
        /// </summary>
        public string MinCompletionRateKey { get; set; } = "--";
        /// <summary>
        /// 单月最高全年增长率
        /// </summary>
        public decimal MaxYearGrowthRate { get; set; }
        /// <summary>
        /// 单月最高全年增长率Key
        /// </summary>
        public string MaxYearGrowthRateKey { get; set; } = "--";
        /// <summary>
        /// 单月最低全年增长率
        /// </summary>
        public decimal MinYearGrowthRate { get; set; }
        /// <summary>
        /// 单月最低全年增长率Key
        /// </summary>
        public string MinYearGrowthRateKey { get; set; } = "--";
        /// <summary>
        /// 单月最高环比增长率
        /// </summary>
        public decimal MaxMonthGrowthRate { get; set; }
        /// <summary>
        /// 单月最高环比增长率Key
        /// </summary>
        public string MaxMonthGrowthRateKey { get; set; } = "--";
        /// <summary>
        /// 单月最低环比增长率
        /// </summary>
        public decimal MinMonthGrowthRate { get; set; }
        /// <summary>
        /// 单月最低环比增长率Key
        /// </summary>
        public string MinMonthGrowthRateKey { get; set; } = "--";
        /// <summary>
        /// X轴度量
        /// </summary>
        public string[] ListX { get; set; }
        /// <summary>
        /// 月销售额
        /// </summary>
        public decimal[] MonthMoneys { get; set; }
        /// <summary>
        /// 上月销售额
        /// </summary>
        public object[] LastMonthMoneys { get; set; }
        /// <summary>
        /// 去年本月销售额
        /// </summary>
        public decimal[] LastYearMoneys { get; set; }
        /// <summary>
        /// 月环比
        /// </summary>
        public object[] SubMonthMoneys { get; set; }
        /// <summary>
        /// 目标额
        /// </summary>
        public object[] ListTarget { get; set; }
        /// <summary>
        /// 年销售额
        /// </summary>
        public object[] YearMoneys { get; set; }
        /// <summary>
        /// 数据信息
        /// </summary>
        public object[] ListData { get; set; }
        /// <summary>
        /// 列头
        /// </summary>
        public ColumnInfo[] Columns { get; set; }
    }
}
