using System;
using System.Collections.Generic;

namespace BraveRel.Model.Report
{
    /// <summary>
    /// 分析基础数据
    /// </summary>
    public class AnalysisBaseData : ListBaseData
    {
        /// <summary>
        /// 总金额
        /// </summary>
        public decimal TotalSaleMoneys { get; set; }
        /// <summary>
        /// 订货量
        /// </summary>
        public int OrderCount { get; set; }
        /// <summary>
        /// 客户数
        /// </summary>
        public int CustCount { get; set; }
        /// <summary>
        /// 活跃客户数
        /// </summary>
        public int CustTotalCount { get; set; }
        /// <summary>
        /// 客单价
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 客户均价
        /// </summary>
        public decimal CustPrice { get; set; }
        /// <summary>
        /// 下单率
        /// </summary>
        public decimal OrderRate { get; set; }
        /// <summary>
        /// 下单转化率
        /// </summary>
        public decimal OrderConvertRate { get; set; }
        /// <summary>
        /// 平均订单金额
        /// </summary>
        public decimal AvgSaleMoneys { get; set; }
        /// <summary>
        /// 平均订货量
        /// </summary>
        public decimal AvgOrderCount { get; set; }

        /// <summary>
        /// 最高订单金额
        /// </summary>
        public decimal MaxSaleMoneys { get; set; }
        /// <summary>
        /// 最高订单金额的客户
        /// </summary>
        public string MaxSaleMoneysKey { get; set; } = "--";
        /// <summary>
        /// 最高订单金额占比
        /// </summary>
        public decimal MaxSaleMoneysPercent { get; set; }
        /// <summary>
        /// 最低订单金额
        /// </summary>
        public decimal MinSaleMoneys { get; set; }
        /// <summary>
        /// 最低订单金额的客户
        /// </summary>
        public string MinSaleMoneysKey { get; set; } = "--";
        /// <summary>
        /// 最低订单金额占比
        /// </summary>
        public decimal MinSaleMoneysPercent { get; set; }
        /// <summary>
        /// 最高订货量
        /// </summary>
        public decimal MaxOrderCount { get; set; }
        /// <summary>
        /// 最高订货量的客户
        /// </summary>
        public string MaxOrderCountKey { get; set; } = "--";
        /// <summary>
        /// 最高订货量占比
        /// </summary>
        public decimal MaxOrderCountPercent { get; set; }
        /// <summary>
        /// 最低订货量
        /// </summary>
        public decimal MinOrderCount { get; set; }
        /// <summary>
        /// 最低订货量的客户
        /// </summary>
        public string MinOrderCountKey { get; set; } = "--";
        /// <summary>
        /// 最低订货量占比
        /// </summary>
        public decimal MinOrderCountPercent { get; set; }
        /// <summary>
        /// 最高客单价
        /// </summary>
        public decimal MaxPrice { get; set; }
        /// <summary>
        /// 最高客单价的客户
        /// </summary>
        public string MaxPriceKey { get; set; } = "--";
        /// <summary>
        /// 最低客单价
        /// </summary>
        public decimal MinPrice { get; set; }
        /// <summary>
        /// 最低客单价的客户
        /// </summary>
        public string MinPriceKey { get; set; } = "--";
        /// <summary>
        /// 最高客户均价
        /// </summary>
        public decimal MaxCustPrice { get; set; }
        /// <summary>
        /// 最高客户均价 客户
        /// </summary>
        public string MaxCustPriceKey { get; set; } = "--";
        /// <summary>
        /// 最低客户均价
        /// </summary>
        public decimal MinCustPrice { get; set; }
        /// <summary>
        /// 最低客户均价的客户
        /// </summary>
        public string MinCustPriceKey { get; set; } = "--";
        /// <summary>
        /// 最高下单率
        /// </summary>
        public decimal MaxOrderRate { get; set; }
        /// <summary>
        /// 最高下单率的客户
        /// </summary>
        public string MaxOrderRateKey { get; set; } = "--";
        /// <summary>
        /// 最低下单率
        /// </summary>
        public decimal MinOrderRate { get; set; }
        /// <summary>
        /// 最低下单率的客户
        /// </summary>
        public string MinOrderRateKey { get; set; } = "--";
    }

    /// <summary>
    /// Adds nothing to AnalysisBaseData. It exists as a distinct type for area analysis.
    /// </summary>
    public class AreaOrderAnalysissData : AnalysisBaseData
    {

    }
    /// <summary>
    /// Customer analysis with top-10, top-50 and top-100 totals and shares. These are all set by
    /// the caller, and nothing here checks that top-10 ≤ top-50 ≤ top-100.
    /// </summary>
    public class CustOrderAnalysisData : AnalysisBaseData
    {
        /// <summary>
        /// 全部数据
        /// </summary>
        public int AllCustCount { get; set; }
        /// <summary>
        /// 金额前10
        /// </summary>
        public decimal SaleMoneysTop10 { set; get; }
        /// <summary>
        /// 金额前10占比
        /// </summary>
        public decimal SaleMoneysPercentTop10 { set; get; }
        /// <summary>
        /// 订货数
        /// </summary>
        public int OrderCountTop10 { set; get; }
        /// <summary>
        /// 订货数前10占比
        /// </summary>
        public decimal OrderCountPercentTop10 { set; get; }


        /// <summary>
        /// 金额前50
        /// </summary>
        public decimal SaleMoneysTop50 { set; get; }
        /// <summary>
        /// 金额前50占比
        /// </summary>
        public decimal SaleMoneysPercentTop50 { set; get; }
        /// <summary>
        /// 订货数
        /// </summary>
        public int OrderCountTop50 { set; get; }
        /// <summary>
        /// 订货数前50占比
        /// </summary>
        public decimal OrderCountPercentTop50 { set; get; }


        /// <summary>
        /// 金额前100
        /// </summary>
        public decimal SaleMoneysTop100 { set; get; }
        /// <summary>
        /// 金额前100占比
        /// </summary>
        public decimal SaleMoneysPercentTop100 { set; get; }
        /// <summary>
        /// 订货数前100
        /// </summary>
        public int OrderCountTop100 { set; get; }
        /// <summary>
        /// 订货数前100占比
        /// </summary>
        public decimal OrderCountPercentTop100 { set; get; }



    }

    /// <summary>
    /// 订单统计数据
    /// </summary>
    public class OrderStatisticsData
    {
        /// <summary>
        /// 总金额
        /// </summary>
        public decimal TotalSaleMoneys { get; set; }
        /// <summary>
        /// 订货量
        /// </summary>
        public int OrderCount { get; set; }
        /// <summary>
        /// 客户数
        /// </summary>
        public int CustCount { get; set; }
        /// <summary>
        /// 客单价
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 客户均价
        /// </summary>
        public decimal CustPrice { get; set; }
        /// <summary>
        /// 下单率
        /// </summary>
        public decimal OrderRate { get; set; }
        /// <summary>
        /// 回款金额
        /// </summary>
        public decimal ReceivedMoneys { get; set; }
        /// <summary>
        /// 退货金额
        /// </summary>
        public decimal ReturnMoneys { get; set; }
        /// <summary>
        /// 拜访客户数
        /// </summary>
        public int VisitCustCount { get; set; }
        /// <summary>
        /// 拜访记录数
        /// </summary>
        public int VisitCount { get; set; }
    }
    /// <summary>
    /// 订单统计数据增长率
    /// </summary>
    public class OrderStatisticsGrowRateData
    {
        /// <summary>
        /// ----------------------------
        /// 总销售额
        /// </summary>
        public decimal DayTotalMoneys { get; set; }
        /// <summary>
        /// 总销售额同比
        /// </summary>
        public decimal DayTotalMoneys_GrowRate { get; set; }
        /// <summary>
        /// 总销售额环比
        /// </summary>
        public decimal DayTotalMoneys_WeekGrowRate { get; set; }
        /// <summary>
        /// ----------------------------
        /// 订货量
        /// </summary>
        public int DayOrderCount { get; set; }
        /// <summary>
        /// 订货量同比
        /// </summary>
        public decimal DayOrderCount_GrowRate { get; set; }
        /// <summary>
        /// 订货量环比
        /// </summary>
        public decimal DayOrderCount_WeekGrowRate { get; set; }
        /// <summary>
        /// ----------------------------
        /// 客户数
        /// </summary>
        public int DayCustCount { get; set; }
        /// <summary>
        /// 客户数同比
        /// </summary>
        public decimal DayCustCount_GrowRate { get; set; }
        /// <summary>
        /// 客户数环比
        /// </summary>
        public decimal DayCustCount_WeekGrowRate { get; set; }
        /// <summary>
        /// ----------------------------
        /// 客户均价
        /// </summary>
        public decimal DayCustPrice { get; set; }
        /// <summary>
        /// 客户均价同比
        /// </summary>
        public decimal DayCustPrice_GrowRate { get; set; }
        /// <summary>
        /// 客户均价环比
        /// </summary>
        public decimal DayCustPrice_WeekGrowRate { get; set; }
        /// <summary>
        /// ----------------------------
        /// 拜访客户数
        /// </summary>
        public int DayVisitCustCount { get; set; }
        /// <summary>
        /// 拜访客户数同比
        /// </summary>
        public decimal DayVisitCustCount_GrowRate { get; set; }
        /// <summary>
        /// 拜访客户数环比
        /// </summary>
        public decimal DayVisitCustCount_WeekGrowRate { get; set; }
        /// <summary>
        /// 拜访记录数
        /// </summary>
        public int DayVisitCount { get; set; }
        /// <summary>
        /// 拜访记录数同比
        /// </summary>
        public decimal DayVisitCount_GrowRate { get; set; }
        /// <summary>
        /// 拜访记录数环比
        /// </summary>
        public decimal DayVisitCount_WeekGrowRate { get; set; }
        /// <summary>
        /// ----------------------------
        /// 下单率
        /// </summary>
        public decimal DayOrderRate { get; set; }
        /// <summary>
        /// 下单率同比
        /// </summary>
        public decimal DayOrderRate_GrowRate { get; set; }
        /// <summary>
        /// 下单率环比
        /// </summary>
        public decimal DayOrderRate_WeekGrowRate { get; set; }
        /// <summary>
        /// 是否有上一年的数据
        /// </summary>
        public bool HasPrevious { get; set; }
        /// <summary>
        /// 是否有上周的数据
        /// </summary>
        public bool HasSame { get; set; }
    }
    /// <summary>
    /// 分组数据
    /// </summary>
    public class GroupBaseData
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int RowNum { get; set; }
        /// <summary>
        /// 分组Key
        /// </summary>
        public string GroupKey { get; set; }
        /// <summary>
        /// 客户数
        /// </summary>
        public int CustCount { get; set; }
        /// <summary>
        /// 订货量
        /// </summary>
        public int OrderCount { get; set; }
        /// <summary>
        /// 订货量占比
        /// </summary>
        public string OrderCountPercent { get; set; } = "--";
        /// <summary>
        /// 总金额
        /// </summary>
        public decimal SaleMoneys { get; set; }
        /// <summary>
        /// 总金额占比
        /// </summary>
        public string SaleMoneysPercent { get; set; } = "--";
    }
    /// <summary>
    /// 首页 运营数据
    /// </summary>
    public class HomePage2Data
    {
        /// <summary>
        /// Reference time for the dashboard figures. The Day, Yesterday and Month values are
        /// relative to it.
        /// </summary>
        public DateTime DateTime { set; get; }
        /// <summary>
        /// 经销商 审核订单数
        /// </summary>
        public int OrderCheck { set; get; }
        /// <summary>
        /// 经销商  财务审核数
        /// </summary>
        public int FinanceCheck { set; get; }
        /// <summary>
        /// 经销商    出库审核数
        /// </summary>
        public int OutPutCheck { set; get; }
        /// <summary>
        /// 经销商    发货审核数
        /// </summary>
        public int ShipmentsCheck { set; get; }
        /// <summary>
        /// 经销商    收货审核数
        /// </summary>
        public int ReceiveCheck { set; get; }
        /// <summary>
        /// 经销商    开票审核数
        /// </summary>
        public int ProceedCheck { set; get; }
        /// <summary>
        /// 经销商    退审核数
        /// </summary>
        public int ReturnCheck { set; get; }
        /// <summary>
        /// 经销商    退发货审核核数
        /// </summary>
        public int ReturnShipmentsCheck { set; get; }
        /// <summary>
        /// 日,周,月,年销售情况统计
        /// </summary>
        public decimal[] MonthData { set; get; }
        /// <summary>
        /// 上一月部分数据
        /// </summary>
        public decimal[] LastMonthData { set; get; }
        /// <summary>
        /// 目标随机数,就是年度销售目标
        /// </summary>
        public decimal[] TargetData { set; get; }
        /// <summary>
        /// 今日订单数
        /// </summary>
        public int DayOrderCount { set; get; }
        /// <summary>
        /// 昨日订单数
        /// </summary>
        public int YesterdayOrderCount { set; get; }
        /// <summary>
        /// 当天销售总金额
        /// </summary>
        public decimal DayMoneys { set; get; }
        /// <summary>
        /// 昨日销售总金额
        /// </summary>
        public decimal YesterdayMoneys { set; get; }
        /// <summary>
        /// 本月销售总金额
        /// </summary>
        public decimal MonthMoneys { set; get; }
        /// <summary>
        /// 下单经销商数量从0点开始
        /// </summary>
        public int MonthCustCount { set; get; }
        /// <summary>
        /// 客单价 下单平均金额
        /// </summary>
        public decimal MonthCustPrice { set; get; }
        /// <summary>
        /// 上个月下单客户数量
        /// </summary>
        public int LastMonthCustCount { set; get; }
        /// <summary>
        /// 上个月总销售额
        /// </summary>
        public decimal LastMonthMoneys { set; get; }
        /// <summary>
        /// 上个月客单价
        /// </summary>
        public decimal LastMonthCustPrice { set; get; }
        /// <summary>
        /// 当天上架产品总数
        /// </summary>
        public int Storage { set; get; }
        /// <summary>
        /// 当天剩余库存数
        /// </summary>
        public int SurplusQty { set; get; }
        /// <summary>
        /// 当天加盟客户数
        /// </summary>
        public int CustJoinCount { set; get; }
        /// <summary>
        /// 当天注册用户数
        /// </summary>
        public int CustRegisteredCount { set; get; }
        /// <summary>
        /// 年度目标金额
        /// </summary>
        public decimal TargetMoneys { set; get; }
        /// <summary>
        /// Progress towards TargetMoneys. It is stored, not computed from TargetMoneys here.
        /// </summary>
        public decimal TargetProgress { set; get; }

        /// <summary>
        /// 预存款
        /// </summary>
        public decimal PreDeposit { get; set; }

        /// <summary>
        /// 当天预存款
        /// </summary>
        public decimal DayPreDeposit { get; set; }
        /// <summary>
        /// 使用预存款
        /// </summary>
        public decimal PreDepositUsed { get; set; }
    }

    /// <summary>
    /// 列表基础数据
    /// </summary>
    public class ListBaseData
    {
        /// <summary>
        /// 页数
        /// </summary>
        public int PageCount { get; set; } = 1;
        /// <summary>
        /// 列Key
        /// </summary>
        public IEnumerable<ColumnInfo> Columns { get; set; }
        /// <summary>
        /// List
        /// </summary>
        public IEnumerable<object> ListData { get; set; }
    }

    /// <summary>
    /// 订单分析数据
    /// </summary>
    public class OrderAnalysisData : AnalysisBaseData
    {
        /// <summary>
        /// Hides ListBaseData.PageCount with a separate property that defaults to 0. Code reading
        /// through a ListBaseData or AnalysisBaseData reference sees the base value, which defaults
        /// to 1.
        /// </summary>
        public int PageCount { get; set; }
    }
    /// <summary>
    /// 列配置
    /// </summary>
    public class ColumnInfo
    {
        /// <summary>
        /// field is the key looked up in each ListData row. title is the header text.
        /// </summary>
        public string field { get; set; }
        public string title { get; set; }
        /// <summary>
        /// Unset columns are centred, 100 wide, with no formatter.
        /// </summary>
        public string align { get; set; } = "center";
        /// <summary>
        /// 列宽
        /// </summary>
        public int width { get; set; } = 100;
        /// <summary>
        /// 格式化
        /// </summary>
        public string formatter { get; set; } = "";
    }
    /// <summary>
    /// 订单数据
    /// </summary>
    public class OrderData
    {
        /// <summary>
        /// 订单编号
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 下单时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 订单实付金额
        /// </summary>
        public decimal SaleMoneys { get; set; }
        /// <summary>
        /// 客户ID
        /// </summary>
        public string CustomerId { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { get; set; }
        /// <summary>
        /// 地区ID
        /// </summary>
        public string AreaId { get; set; }
        /// <summary>
        /// 地区名称
        /// </summary>
        public string AreaName { get; set; }
        /// <summary>
        /// 客户级别ID
        /// </summary>
        public string LevelId { get; set; }
        /// <summary>
        /// 客户级别名称
        /// </summary>
        public string LevelName { get; set; }
        /// <summary>
        /// 业务员ID
        /// </summary>
        public string StaffId { get; set; }
        /// <summary>
        /// 专员ID
        /// </summary>
        public string StaffCommissionerId { get; set; }
        /// <summary>
        /// 客户所属业务部
        /// </summary>
        public string DepartmentId { get; set; }
        /// <summary>
        /// 客户所属业务部
        /// </summary>
        public string DepartmentName { get; set; }
        /// <summary>
        /// 业务员名称
        /// </summary>
        public string StaffName { get; set; }
        /// <summary>
        /// 专员名称
        /// </summary>
        public string StaffCommissionerName { get; set; }
        /// <summary>
        /// 订单来源
        /// </summary>
        public string OrderSource { get; set; }
        /// <summary>
        /// 订单状态
        /// </summary>
        public string OrderState { get; set; }
        /// <summary>
        /// 订单类型
        /// </summary>
        public string OrderType { get; set; }
        /// <summary>
        /// 大区ID
        /// </summary>
        public string RootAreaId { get; set; }
        /// <summary>
        /// 大区名称
        /// </summary>
        public string RootAreaName { get; set; }
        /// <summary>
        /// 活跃客户数
        /// </summary>
        public int CustTotalCount { get; set; }
    }
}
