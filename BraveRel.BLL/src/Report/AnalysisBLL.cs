/*
 * Builds order-analysis report objects by loading orders and released customers for one
 * manufacturer, then grouping the orders by date bucket, order type, level, customer, staff, root
 * area or source. Each public report method first builds SQL filter fragments from its arguments
 * and passes them to OrderDataDAL.GetOrderByDate. It then hands the rows to NewItem, directly or
 * through GroupOrder, to form one OrderGroupItem per group. TotalData fills the shared summary
 * fields (totals, averages, min/max with their keys, and percentages) on the AnalysisBaseData
 * result before paging is applied. GetColumnInfo reads the projection expression to derive grid
 * columns from the keys dictionary. The goal and growth-rate reports instead compute
 * month-by-month and period-over-period figures directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Web;
using BraveRel.BLL;
using BraveRel.DAL.Report;
using BraveRel.Model;
using BraveRel.Model.Report;

namespace BraveRel.BLL.Report
{
    /// <summary>
    /// Only static members: every public method builds its own DAL and BLL objects per call, and
    /// the only shared state is the keys dictionary, which is only read after initialisation.
    /// </summary>
    public class AnalysisBLL
    {


        /// <summary>
        /// 区域级别订单
        /// </summary>
        public static OrderAnalysisData OrderAnalysisData(Guid ManufacturersId, DateTime begin, DateTime end, string type, string levelId, string areaId, string customerIds, int pagesize, int pagenum)
        {
            // The DAL and BLL instances are local to this call, so nothing is cached between
            // report requests.
            OrderDataDAL orderDAL = new OrderDataDAL();
            OrderAnalysisData data = new OrderAnalysisData();
            AttributionAreaDataBll AreaBll = new AttributionAreaDataBll();
            LevelDataBll bll = new LevelDataBll();
            CustomerDataBll customerBLL = new CustomerDataBll();
            var strFilter = "";
            var strFilterAreaLevelCust = "";
            // These display names are shown in every row when no area or level filter is given;
            // they are replaced by the looked-up names below.
            string areaname = "全部区域";
            string levelname = "全部级别";
            // An empty value or "0" means all areas; any other value must parse as a long, or
            // Convert.ToInt64 throws before any filter is built.
            if (!string.IsNullOrEmpty(areaId) && areaId != "0")
            {
                var allareaId = areaId;
                areaname = AreaBll.GetModel(Convert.ToInt64(areaId)).Name;
                // The selected area and each child returned by GetChild are joined into one comma
                // list, so an area "5" with children 8 and 9 gives the IN list "5,8,9".
                foreach (var childarea in AreaBll.GetChild(Convert.ToInt64(areaId), ManufacturersId))
                {
                    allareaId += "," + childarea.Id;
                }
                // The same area clause goes into the order filter and the customer filter, so
                // orders and the customer total cover the same areas.
                strFilter += string.Format(" AND AttributionAreaId in ({0}) ", allareaId);
                strFilterAreaLevelCust += string.Format(" AND AttributionAreaId in ({0}) ", allareaId);
            }
            if (!string.IsNullOrEmpty(levelId) && levelId != "0")
            {
                levelname = bll.GetModel(Convert.ToInt64(levelId)).Name;
                // The level id is quoted and passed through SqlText, which doubles single quotes
                // inside the literal.
                strFilter += string.Format(" AND LevelId = '{0}' ", SqlText(levelId));
                strFilterAreaLevelCust += string.Format(" AND LevelId = '{0}' ", SqlText(levelId));
            }
            // The customer filter is added only to the order filter, so CustTotalCount still
            // counts every released customer in the chosen area and level.
            if (!string.IsNullOrEmpty(customerIds))
            {
                strFilter += string.Format(" AND CustomerData.ID in ({0}) ", SqlInList(customerIds));
            }
            // Here the same filter string is passed as both filter arguments of GetOrderByDate.
            var orderlist = orderDAL.GetOrderByDate(ManufacturersId, begin, end, strFilter, strFilter);
            // Released customers of this manufacturer (ParentId equal to the manufacturer id,
            // Release=1), narrowed by area and level only; their count becomes CustTotalCount.
            var customerList = customerBLL.GetModelList(string.Format("ParentId='{0}' AND Release=1 {1}", ManufacturersId, strFilterAreaLevelCust));
            List<OrderGroupItem> listdata = new List<OrderGroupItem>();
            // Both bounds are truncated to midnight so the bucket loops and the daily Date
            // comparison ignore the time of day.
            begin = begin.Date;
            end = end.Date;
            DateTime dtime = begin;
            string key = "";
            switch (type)
            {
                case "week":
                case "周":
                    // Steps a week at a time; the second clause keeps the final step when it lands
                    // after end but still has the same DateHelper.ToWeek key as end, so the week
                    // holding end is not dropped.
                    while (end >= dtime || DateHelper.ToWeek(dtime) == DateHelper.ToWeek(end))
                    {
                        key = DateHelper.ToWeek(dtime);
                        // RowNum is the 1-based position of the bucket, taken from the list size
                        // before the add.
                        OrderGroupItem item = NewItem(key, listdata.Count + 1, orderlist.Where(w => DateHelper.ToWeek(w.CreateTime) == key).ToList());
                        listdata.Add(item);
                        dtime = dtime.AddDays(7);
                    }
                    break;
                case "month":
                case "月":
                    // Example: begin on the 15th and end on the 10th two months later gives steps
                    // on the 15th of each month; the third step is after end but in end's month,
                    // so the yyyy-MM clause still adds that month, and the next step stops the
                    // loop.
                    while (end >= dtime || dtime.ToString("yyyy-MM") == end.ToString("yyyy-MM"))
                    {
                        key = dtime.ToString("yyyy-MM");
                        // The lambda reads dtime, but ToList runs it before dtime advances, so
                        // each bucket sees its own month.
                        OrderGroupItem item = NewItem(key, listdata.Count + 1, orderlist.Where(w => w.CreateTime.ToString("yyyy-MM") == dtime.ToString("yyyy-MM")).ToList());
                        listdata.Add(item);
                        dtime = dtime.AddMonths(1);
                    }
                    break;
                case "quarter":
                case "季":
                    // Quarters step three months and use DateHelper.ToQuarter keys, with the same
                    // rule as weeks for keeping the quarter that holds end.
                    while (end >= dtime || DateHelper.ToQuarter(dtime) == DateHelper.ToQuarter(end))
                    {
                        key = DateHelper.ToQuarter(dtime);
                        OrderGroupItem item = NewItem(key, listdata.Count + 1, orderlist.Where(w => DateHelper.ToQuarter(w.CreateTime) == key).ToList());
                        listdata.Add(item);
                        dtime = dtime.AddMonths(3);
                    }
                    break;
                default:
                    // Any other type value, including null or "day", gives one bucket per calendar
                    // day from begin to end inclusive.
                    while (end >= dtime)
                    {
                        key = dtime.ToString("yyyy-MM-dd");
                        OrderGroupItem item = NewItem(key, listdata.Count + 1, orderlist.Where(w => w.CreateTime.Date == dtime.Date).ToList());
                        listdata.Add(item);
                        dtime = dtime.AddDays(1);
                    }
                    break;
            }
            // The same expression is compiled to project the rows and is read by GetColumnInfo for
            // the column list; areaname and levelname are captured, so every row shows the filter
            // names.
            Expression<Func<OrderGroupItem, dynamic>> expr = s => new
            {
                RowNum = s.RowNum,
                Date = s.GroupKey,
                AreaName = areaname,
                LevelName = levelname,
                CustTotalCount = s.CustTotalCount,
                CustCount = s.CustCount,
                OrderCount = s.OrderCount,
                SaleMoneys = s.SaleMoneys,
                Price = s.Price,
                CustPrice = s.CustPrice,
                OrderRate = s.OrderRate
            };
            // Every bucket gets the released-customer count; the per-row OrderRate was already
            // computed in NewItem from the orders' own CustTotalCount, before this assignment.
            listdata.ForEach(t =>
            {
                t.CustTotalCount = customerList.Count;
            });
            // Totals are computed over all buckets before paging trims the list.
            TotalData(data, orderlist, listdata, customerList.Count);
            if (pagesize > 0)
            {
                // A page number of zero or less is treated as the first page.
                if (pagenum <= 0) pagenum = 1;
                // The decimal division rounds up, so 23 buckets with a page size of 10 give 3
                // pages.
                data.PageCount = (int)Math.Ceiling((decimal)listdata.Count * 1 / pagesize);
                // Take then Skip selects one page: page 3 of size 10 takes the first 30 (only 23
                // exist) and skips 20, leaving 3 rows.
                listdata = listdata.Take(pagenum * pagesize).Skip((pagenum - 1) * pagesize).ToList();
            }
            // ListData is a lazy Select, so the projection runs when the caller enumerates it.
            data.ListData = listdata.Select(expr.Compile());
            data.Columns = GetColumnInfo(expr);
            return data;
        }

        /// <summary>
        /// Escapes a value for a single-quoted SQL literal by doubling each quote, so a'b becomes
        /// a''b.
        /// </summary>
        private static string SqlText(string value)
        {
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Builds a quoted IN list: each comma-separated item is trimmed of spaces and of
        /// surrounding quotes, inner quotes are doubled, and the item is re-wrapped, so " 1, '2' "
        /// becomes '1','2'; an empty item becomes ''.
        /// </summary>
        private static string SqlInList(string ids)
        {
            return string.Join(",", ids.Split(',').Select(s => "'" + s.Trim().Trim('\'').Replace("'", "''") + "'"));
        }

        /// <summary>
        /// Folds a group of order rows into one OrderGroupItem; the list may be empty for date
        /// buckets with no orders.
        /// </summary>
        private static OrderGroupItem NewItem(string groupkey, int rownum, List<Model.Report.OrderData> list)
        {
            // Descriptive fields use Max over the group, which yields the common value when every
            // row shares it and otherwise the largest value.
            OrderGroupItem item = new OrderGroupItem
            {
                RowNum = rownum,
                GroupKey = groupkey,
                CustomerId = list.Max(m => m.CustomerId),
                CustomerName = list.Max(m => m.CustomerName),
                AreaName = list.Max(m => m.AreaName),
                LevelName = list.Max(m => m.LevelName),
                StaffId = list.Max(m => m.StaffId),
                DepartmentName = list.Max(m => m.DepartmentName),
                StaffName = list.Max(m => m.StaffName),
                StaffCommissionerId = list.Max(m => m.StaffCommissionerId),
                StaffCommissionerName = list.Max(m => m.StaffCommissionerName),
                OrderSource = list.Max(m => m.OrderSource),
                OrderType = list.Max(m => m.OrderType),
                CustCount = list.Select(s => s.CustomerId).Distinct().Count(),
                SaleMoneys = Math.Round(list.Sum(s => s.SaleMoneys), 2),
                OrderCount = list.Count,
                RootAreaId = list.Max(m => m.RootAreaId),
                RootAreaName = list.Max(m => m.RootAreaName)
            };
            // Averages are computed only for a non-empty group: with at least one order,
            // OrderCount and CustCount are both at least 1, so the divisions are defined.
            if (list.Count > 0)
            {
                item.Price = Math.Round(item.SaleMoneys / item.OrderCount, 2);
                item.CustPrice = Math.Round(item.SaleMoneys / item.CustCount, 2);
                // The customer total for the row is the largest CustTotalCount carried on the
                // group's order rows.
                item.CustTotalCount = list.Max(m => m.CustTotalCount);
            }
            // The order rate is the share of customers who ordered, for example 12 ordering
            // customers out of 48 gives 25.00.
            if (item.CustTotalCount > 0)
                item.OrderRate = Math.Round(item.CustCount * 100.0M / item.CustTotalCount, 2);
            // When the key equals the group's RootAreaId, as when AreaOrderAnalysissData groups by
            // it, the displayed key is replaced by the root area name.
            if (item.GroupKey == item.RootAreaId)
                item.GroupKey = item.RootAreaName;
            return item;

        }
        /// <summary>
        /// 目标达成
        /// </summary>
        public static OrderGoalAnalysisData OrderGoalAnalysisData(Guid ManufacturersId, int year)
        {
            // Compares each month of the given year with its target and with the same month of the
            // previous year.
            OrderDataDAL orderDAL = new OrderDataDAL();
            OrderGoalAnalysisData data = new OrderGoalAnalysisData();
            // Orders are loaded for two full calendar years: the previous year and the requested
            // year.
            var begin = new DateTime(year - 1, 1, 1);
            var end = new DateTime(year, 12, 31);
            // An empty first filter means no area or level restriction; the second argument is the
            // always-false " AND 1=0 " fragment.
            var orderlist = orderDAL.GetOrderByDate(ManufacturersId, begin, end, "", " AND 1=0 ");
            List<OrderGroupItem> listdata = new List<OrderGroupItem>();
            List<OrderGroupItem> listdatayear = new List<OrderGroupItem>();
            List<decimal> listtarget = new List<decimal>();
            // Builds twelve rows for the requested year and twelve for the previous year, matched
            // by index.
            for (int i = 1; i <= 12; i++)
            {
                // The key is year-month with a zero-padded month, such as the requested year
                // followed by "-03" for March.
                string key = year.ToString() + "-" + i.ToString().PadLeft(2, '0');
                var list = orderlist.Where(w => w.CreateTime.Month == i && w.CreateTime.Year == year).ToList();
                OrderGroupItem item = NewItem(key, listdata.Count + 1, list);
                listdata.Add(item);

                // The previous-year row uses the current year's key, because it is read only by
                // index, never by key.
                list = orderlist.Where(w => w.CreateTime.Month == i && w.CreateTime.Year == year - 1).ToList();
                item = NewItem(key, listdatayear.Count + 1, list);
                listdatayear.Add(item);
            }
            // This is the full-year sales total; it is the base for every monthly target below.
            data.TotalSaleMoneys = listdata.Sum(s => s.SaleMoneys);
            for (int i = 1; i <= 12; i++)
            {
                // Every month gets the same target: the annual total divided by 12, times the
                // current month number when the year is the current year, else times 1. With a
                // total of 2400 and the current month being April, each target is 800; for another
                // year it is 200.
                listtarget.Add(Math.Round((data.TotalSaleMoneys / 12) * (DateTime.Now.Year == year ? DateTime.Now.Month : 1), 2));
            }
            // The index i is the zero-based month; each row combines this month, its previous-year
            // row, the prior month and running sums.
            data.ListData = listdata.Select((s, i) =>
            {
                OrderGroupItem v = listdatayear[i];
                // For January there is no index i-1, so prev is null; MonthMoneys is then 0 and
                // MonthGrowthRate is 100.
                OrderGroupItem prev = listdata.Where((z, j) => j == i - 1).FirstOrDefault();
                // Sums the months up to two before the current one: for April (i=3) it holds
                // January and February.
                var listdata2 = listdata.Where((w, j) => j <= i - 2).ToList();
                // Running total from January through the current month.
                var listdata3 = listdata.Where((w, j) => j <= i).ToList();
                var cp = listtarget[i];
                // Running target total; for March with a target of 200 each month it is 600.
                var totals3 = listtarget.Where((w, j) => j <= i).Sum();
                return new
                {
                    RowNum = i + 1, Month = s.GroupKey,
                    SaleMoneys = s.SaleMoneys, TargetMoneys = cp, CompletionRate = cp == default(decimal) ? 100 : Math.Round(s.SaleMoneys / cp * 100, 2),
                    YearMoneys = (v.SaleMoneys), YearGrowthRate = v.SaleMoneys == default(decimal) ? 100 : Math.Round((s.SaleMoneys - v.SaleMoneys) / v.SaleMoneys * 100, 2),
                    MonthMoneys = prev == null ? 0 : prev.SaleMoneys, MonthGrowthRate = prev == null || prev.SaleMoneys == default(decimal) ? 100 : Math.Round((s.SaleMoneys - prev.SaleMoneys) / prev.SaleMoneys * 100, 2),
                    SubSaleMoneys = listdata2.Sum(m => m.SaleMoneys), TotalSaleMoneys = listdata3.Sum(m => m.SaleMoneys),
                    TotalTargeMoneys = totals3, TotalCompletionRate = totals3 == default(decimal) ? 100 : Math.Round(listdata3.Sum(m => m.SaleMoneys) / totals3 * 100)
                };
            }).ToArray();
            // listdata always holds twelve rows here, so this block always runs.
            if (listdata.Count > 0)
            {
                data.MinSaleMoneys = listdata.Min(m => m.SaleMoneys);
                // The casts work because ListData was materialised with ToArray, and an array of
                // anonymous reference-type rows can be read as dynamic[]; ties resolve to the
                // earliest month through First.
                data.MinSaleMoneysKey = ((dynamic[])data.ListData).First(f => f.SaleMoneys == data.MinSaleMoneys).Month;
                data.MinCompletionRate = ((dynamic[])data.ListData).Min(m => m.CompletionRate);
                data.MinCompletionRateKey = ((dynamic[])data.ListData).First(f => f.CompletionRate == data.MinCompletionRate).Month;
                data.MinYearGrowthRate = ((dynamic[])data.ListData).Min(m => m.YearGrowthRate);
                data.MinYearGrowthRateKey = ((dynamic[])data.ListData).First(f => f.YearGrowthRate == data.MinYearGrowthRate).Month;
                data.MinMonthGrowthRate = ((dynamic[])data.ListData).Min(m => m.MonthGrowthRate);
                data.MinMonthGrowthRateKey = ((dynamic[])data.ListData).First(f => f.MonthGrowthRate == data.MinMonthGrowthRate).Month;
                data.MinTargetMoneys = ((dynamic[])data.ListData).Min(m => m.TargetMoneys);
                data.MinTargetMoneysKey = ((dynamic[])data.ListData).First(f => f.TargetMoneys == data.MinTargetMoneys).Month;

                data.MaxSaleMoneys = ((dynamic[])data.ListData).Max(m => m.SaleMoneys);
                data.MaxSaleMoneysKey = ((dynamic[])data.ListData).First(f => f.SaleMoneys == data.MaxSaleMoneys).Month;
                data.MaxCompletionRate = ((dynamic[])data.ListData).Max(m => m.CompletionRate);
                data.MaxCompletionRateKey = ((dynamic[])data.ListData).First(f => f.CompletionRate == data.MaxCompletionRate).Month;
                data.MaxYearGrowthRate = ((dynamic[])data.ListData).Max(m => m.YearGrowthRate);
                data.MaxYearGrowthRateKey = ((dynamic[])data.ListData).First(f => f.YearGrowthRate == data.MaxYearGrowthRate).Month;
                data.MaxMonthGrowthRate = ((dynamic[])data.ListData).Max(m => m.MonthGrowthRate);
                data.MaxMonthGrowthRateKey = ((dynamic[])data.ListData).First(f => f.MonthGrowthRate == data.MaxMonthGrowthRate).Month;
                data.MaxTargetMoneys = ((dynamic[])data.ListData).Max(m => m.TargetMoneys);
                data.MaxTargetMoneysKey = ((dynamic[])data.ListData).First(f => f.TargetMoneys == data.MaxTargetMoneys).Month;
                // The total is replaced by the last running total, which is the full-year sum.
                data.TotalSaleMoneys = ((dynamic[])data.ListData).Last().TotalSaleMoneys;
                data.TargetTotalMoneys = ((dynamic[])data.ListData).Last().TotalTargeMoneys;
                data.CompletionRate = ((dynamic[])data.ListData).LastOrDefault().TotalCompletionRate;
                data.SubMonthMoneys = ((dynamic[])data.ListData).Select(s => s.SubSaleMoneys).ToArray();
                data.LastMonthMoneys = ((dynamic[])data.ListData).Select(s => s.MonthMoneys).ToArray();
                data.SubMonthMoneys = ((dynamic[])data.ListData).Select(s => s.SubSaleMoneys).ToArray();
            }
            // Pairs each month's running sales total with its running completion rate.
            data.YearMoneys = ((dynamic[])data.ListData).Select(s => new { Value = s.TotalSaleMoneys, Key = s.TotalCompletionRate }).ToArray();
            // The columns are listed here, not derived through GetColumnInfo, because this
            // projection is not an OrderGroupItem expression.
            data.Columns = new ColumnInfo[] {
                new ColumnInfo{ field = "RowNum",  title="序号"},
                new ColumnInfo{ field ="Month", title="月份"},
                new ColumnInfo{ field = "SaleMoneys", title="实际销售额"},
                new ColumnInfo{ field = "TargetMoneys", title="目标销售额"},
                new ColumnInfo{ field = "CompletionRate", title="月完成率"},
                new ColumnInfo{ field = "YearGrowthRate", title="实际同比上年"},
                new ColumnInfo{ field = "MonthGrowthRate", title="实际环比上月"},
                new ColumnInfo{ field = "TotalSaleMoneys", title="年实际累计"},
                new ColumnInfo{ field = "TotalTargeMoneys", title ="年目标累计" },
                new ColumnInfo{ field = "TotalCompletionRate", title="实际累计完成率" },
            };
            return data;
        }

        /// <summary>
        /// Maps projected member names to grid column titles; only members found here become
        /// columns, and AreaName and RootAreaName share one title.
        /// </summary>
        private static Dictionary<string, string> keys = new Dictionary<string, string>
        {
            {"RowNum","序号" },
            {"Date","日期" },
            {"CustomerName","客户名称"},
            {"AreaName","客户区域" },
            {"LevelName","客户级别" },
            {"StaffName","业务员" },
            {"StaffCommissionerName","所属客服" },
            {"DepartmentName","部门" },
            {"OrderSource","订单来源"},
            {"OrderState","订单状态" },
            {"OrderType","订单类型" },
            {"CustCount","下单客户" },
            {"OrderCount","订单量" },
            {"OrderCountPercent","订单量占比" },
            {"SaleMoneys","订单金额" },
            {"SaleMoneysPercent","订单金额占比"},
            {"Price","笔单价" },
            {"CustPrice","客单价" },
            {"CustScanCount","浏览客户总数" },
            {"OrderRate","下单率"},
            {"RootAreaName","客户区域" },
            {"CustTotalCount","客户总数" }
        };

        /// <summary>
        /// Turns a projection such as s =&gt; new { ... } into column descriptors, in the order the
        /// members appear in the new expression.
        /// </summary>
        private static ColumnInfo[] GetColumnInfo<TResult>(Expression<Func<OrderGroupItem, TResult>> seletor)
        {

            List<ColumnInfo> list = new List<ColumnInfo>();
            // If the body is not a constructor call, no columns are produced and an empty array is
            // returned.
            if (seletor.Body is NewExpression)
            {
                var data = (seletor.Body as NewExpression).Members;
                foreach (MemberInfo p in data)
                {
                    string formatter = "";
                    // The checks run in order, so SaleMoneysPercent gets formatPercent before the
                    // money check; CustPrice gets formatMoney; CustTotalCount matches none and
                    // gets an empty formatter.
                    if (p.Name.ToLower().Contains("percent"))
                        formatter = "formatPercent";
                    else if (p.Name.ToLower().Contains("orderrate"))
                        formatter = "formatPercent";
                    else if (p.Name.ToLower().Contains("money"))
                        formatter = "formatMoney";
                    else if (p.Name.ToLower().Contains("price"))
                        formatter = "formatMoney";
                    // Members missing from keys are skipped, so RootAreaId is projected into the
                    // data but never shown as a column.
                    if (keys.Keys.Contains(p.Name))
                        list.Add(new ColumnInfo { field = p.Name, title = keys[p.Name], formatter = formatter });
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// 订单类型
        /// </summary>
        public static OrderTypeAnalysisData OrderTypeAnalysisData(Guid ManufacturersId, DateTime begin, DateTime end, string ordertype)
        {
            // Groups all of the manufacturer's orders in the range by order type, unpaged.
            OrderDataDAL orderDAL = new OrderDataDAL();
            OrderTypeAnalysisData data = new OrderTypeAnalysisData();
            CustomerDataBll customerBLL = new CustomerDataBll();
            var orderlist = orderDAL.GetOrderByDate(ManufacturersId, begin, end, "", " AND 1=0 ");
            var customerlist = customerBLL.GetModelList(string.Format("ParentId='{0}' AND Release=1 ", ManufacturersId));
            // An empty value or the literal "订单类型" means no type filter; otherwise rows are
            // filtered in memory after loading.
            if (!string.IsNullOrEmpty(ordertype) && ordertype != "订单类型")
                orderlist = orderlist.Where(s => s.OrderType == ordertype).ToArray();
            Expression<Func<OrderGroupItem, dynamic>> expr = s => new
            {
                RowNum = s.RowNum,
                OrderType = s.OrderType,
                CustCount = s.CustCount,
                OrderCount = s.OrderCount,
                OrderCountPercent = s.OrderCountPercent,
                SaleMoneys = s.SaleMoneys,
                SaleMoneysPercent = s.SaleMoneysPercent,
                Price = s.Price,
                CustPrice = s.CustPrice
            };
            // Passing 0 for the page size disables paging, so every type is returned as a lazy
            // projection.
            GroupOrder(data, orderlist, g => g.OrderType, expr, 0, 0, customerlist.Count);
            return data;
        }


        /// <summary>
        /// 客户级别订单数据
        /// </summary>
        public static RankOrderAnalysisData RankOrderAnalysisData(Guid ManufacturersId, DateTime begin, DateTime end, string levelId, string areaId, int pagecount, int pagenum)
        {

            // Groups orders by customer level, optionally limited to an area subtree and a single
            // level.
            OrderDataDAL orderDAL = new OrderDataDAL();
            RankOrderAnalysisData data = new RankOrderAnalysisData();

            AttributionAreaDataBll AreaBll = new AttributionAreaDataBll();
            CustomerDataBll customerBLL = new CustomerDataBll();
            var strFilter = "";
            var strFilterAreaLevelCust = "";
            string areaname = "全部区域";
            if (!string.IsNullOrEmpty(areaId) && areaId != "0")
            {
                var allareaId = areaId;
                areaname = AreaBll.GetModel(Convert.ToInt64(areaId)).Name;
                foreach (var childarea in AreaBll.GetChild(Convert.ToInt64(areaId), ManufacturersId))
                {
                    allareaId += "," + childarea.Id;
                }
                strFilter += string.Format(" AND AttributionAreaId in ({0}) ", allareaId);
                strFilterAreaLevelCust += string.Format(" AND AttributionAreaId in ({0}) ", allareaId);
            }
            if (!string.IsNullOrEmpty(levelId) && levelId != "0")
            {
                strFilter += string.Format(" AND LevelId = '{0}' ", SqlText(levelId));
                strFilterAreaLevelCust += string.Format(" AND LevelId = '{0}' ", SqlText(levelId));
            }
            // The second filter adds a level match against CustomerData.LevelId on top of the area
            // and level filters.
            var orderlist = orderDAL.GetOrderByDate(ManufacturersId, begin, end, strFilter, strFilter + " AND LevelId=CustomerData.LevelId ");

            //已发布客户数
            var customerList = customerBLL.GetModelList(string.Format("ParentId='{0}' AND Release=1 {1}", ManufacturersId, strFilterAreaLevelCust));
            Expression<Func<OrderGroupItem, dynamic>> expr = s => new
            {
                RowNum = s.RowNum,
                AreaName = areaname,
                LevelName = s.LevelName,
                CustTotalCount = s.CustTotalCount,
                CustCount = s.CustCount,
                OrderCount = s.OrderCount,
                OrderCountPercent = s.OrderCountPercent,
                SaleMoneys = s.SaleMoneys,
                SaleMoneysPercent = s.SaleMoneysPercent,
                Price = s.Price,
                CustPrice = s.CustPrice,
                OrderRate = s.OrderRate
            };
            // Groups by LevelName, sorted by sales descending, with paging from pagecount and
            // pagenum.
            GroupOrder(data, orderlist, g => g.LevelName, expr, pagecount, pagenum, customerList.Count);
            return data;
        }


        /// <summary>
        /// 客户订单统计
        /// </summary>
        public static CustOrderAnalysisData CustOrderAnalysisData(Guid ManufacturersId, DateTime begin, DateTime end, string areaId, string levelId, string staffId, string staffCommissionerId, string customerid, int pagecount, int pagenum)
        {
            // Groups orders per customer and adds top-10, top-50 and top-100 concentration
            // figures.
            CustOrderAnalysisData data = new CustOrderAnalysisData();

            OrderDataDAL orderDAL = new OrderDataDAL();
            AttributionAreaDataBll AreaBll = new AttributionAreaDataBll();
            CustomerDataBll customerBLL = new CustomerDataBll();
            var strFilter = "";
            var strFilterAreaLevelCust = "";
            if (!string.IsNullOrEmpty(areaId) && areaId != "0")
            {
                var allareaId = areaId;
                foreach (var childarea in AreaBll.GetChild(Convert.ToInt64(areaId), ManufacturersId))
                {
                    allareaId += "," + childarea.Id;
                }
                strFilter += string.Format(" AND AttributionAreaId in ({0}) ", allareaId);
                strFilterAreaLevelCust += string.Format(" AND AttributionAreaId in ({0}) ", allareaId);
            }
            if (!string.IsNullOrEmpty(levelId) && levelId != "0")
            {
                strFilter += string.Format(" AND LevelId = '{0}' ", SqlText(levelId));
                strFilterAreaLevelCust += string.Format(" AND LevelId = '{0}' ", SqlText(levelId));
            }
            // The staff filter applies to both orders and the customer count; the commissioner and
            // customer filters below narrow only the orders.
            if (!string.IsNullOrWhiteSpace(staffId))
            {
                strFilter += string.Format(" AND StaffId in ({0}) ", SqlInList(staffId));
                strFilterAreaLevelCust += string.Format(" AND StaffId in ({0}) ", SqlInList(staffId));
            }
            if (!string.IsNullOrWhiteSpace(staffCommissionerId))
            {
                strFilter += string.Format(" AND StaffCommissionerId in ({0}) ", SqlInList(staffCommissionerId));
            }
            if (!string.IsNullOrWhiteSpace(customerid))
            {
                strFilter += string.Format(" AND CustomerId in ({0}) ", SqlInList(customerid));
            }
            // Only the first filter carries restrictions; the second is the always-false fragment.
            var orderlist = orderDAL.GetOrderByDate(ManufacturersId, begin, end, strFilter, " AND 1=0 ");
            //已发布客户数
            var customerList = customerBLL.GetModelList(string.Format("ParentId='{0}' AND Release=1 {1}", ManufacturersId, strFilterAreaLevelCust));
            Expression<Func<OrderGroupItem, dynamic>> expr = s => new
            {
                RowNum = s.RowNum,
                CustomerName = s.CustomerName,
                AreaName = s.AreaName,
                LevelName = s.LevelName,
                StaffName = s.StaffName,
                StaffCommissionerName = s.StaffCommissionerName,
                OrderCount = s.OrderCount,
                OrderCountPercent = s.OrderCountPercent,
                SaleMoneys = s.SaleMoneys,
                SaleMoneysPercent = s.SaleMoneysPercent,
                Price = s.Price
            };
            // GroupOrder returns the rows sorted by sales descending; when pagecount is above 0
            // and pagenum is 0 or less it returns only the first page, so the top figures are
            // limited to that page.
            List<OrderGroupItem> listdata = GroupOrder(data, orderlist, g => g.CustomerId, expr, pagecount, pagenum, customerList.Count);
            if (listdata.Count > 0)
            {
                // Take returns fewer rows when fewer exist, so with 7 customers every top figure
                // covers all 7.
                IEnumerable<OrderGroupItem> queryTOP = listdata.Take(10);
                data.SaleMoneysTop10 = queryTOP.Sum(s => s.SaleMoneys);
                // Share of total sales, for example 600 out of 1000 gives 60.00.
                data.SaleMoneysPercentTop10 = Math.Round(data.SaleMoneysTop10 * 100 / data.TotalSaleMoneys, 2);
                data.OrderCountTop10 = queryTOP.Sum(s => s.OrderCount);
                data.OrderCountPercentTop10 = Math.Round(data.OrderCountTop10 * 100 / (decimal)data.OrderCount, 2);

                queryTOP = listdata.Take(50);
                data.SaleMoneysTop50 = queryTOP.Sum(s => s.SaleMoneys);
                data.SaleMoneysPercentTop50 = Math.Round(data.SaleMoneysTop50 * 100 / data.TotalSaleMoneys, 2);
                data.OrderCountTop50 = queryTOP.Sum(s => s.OrderCount);
                data.OrderCountPercentTop50 = Math.Round(data.OrderCountTop50 * 100 / (decimal)data.OrderCount, 2);

                queryTOP = listdata.Take(100);
                data.SaleMoneysTop100 = queryTOP.Sum(s => s.SaleMoneys);
                data.SaleMoneysPercentTop100 = Math.Round(data.SaleMoneysTop100 * 100 / data.TotalSaleMoneys, 2);
                data.OrderCountTop100 = queryTOP.Sum(s => s.OrderCount);
                data.OrderCountPercentTop100 = Math.Round(data.OrderCountTop100 * 100 / (decimal)data.OrderCount, 2);
            }
            // Released customers matching the area, level and staff filters.
            data.AllCustCount = customerList.Count;
            return data;
        }


        /// <summary>
        /// 员工订单统计
        /// </summary>
        public static StaffOrderAnalysisData StaffOrderAnalysisData(Guid ManufacturersId, DateTime begin, DateTime end, string departmentId, string staffId, int pagecount, int pagenum)
        {
            // Groups orders per staff member, optionally limited to a department subtree or one
            // staff id.
            OrderDataDAL orderDAL = new OrderDataDAL();
            StaffOrderAnalysisData data = new StaffOrderAnalysisData();
            DepartmentDataBll deptBll = new DepartmentDataBll();
            CustomerDataBll customerBLL = new CustomerDataBll();
            string strFilter = "", filterCust = "";
            if (!string.IsNullOrWhiteSpace(departmentId) && departmentId != "0")
            {
                var deptids = departmentId;
                foreach (Model.DepartmentData dept in deptBll.GetChild(Convert.ToInt64(departmentId), ManufacturersId))
                {
                    deptids += "," + dept.Id.ToString();
                }
                // The department and all its children returned by GetChild form the IN list.
                strFilter = string.Format(" AND DepartmentData.Id in({0})", deptids);
            }
            if (!string.IsNullOrWhiteSpace(staffId))
            {
                // This assignment replaces any department filter, so when a staff id is given only
                // that staff filter remains.
                strFilter = string.Format(" AND StaffId='{0}'", SqlText(staffId));
                filterCust = string.Format(" AND StaffId='{0}'", SqlText(staffId));
            }
            // The second filter adds a staff match against CustomerData.StaffId, plus the staff id
            // when one was given.
            var orderlist = orderDAL.GetOrderByDate(ManufacturersId, begin, end, strFilter, filterCust + " AND StaffId=CustomerData.StaffId ");
            //已发布客户数
            var customerList = customerBLL.GetModelList(string.Format("ParentId='{0}' AND Release=1 {1}", ManufacturersId, filterCust));
            Expression<Func<OrderGroupItem, dynamic>> expr = s => new
            {
                RowNum = s.RowNum,
                StaffName = s.StaffName,
                DepartmentName = s.DepartmentName,
                CustTotalCount = s.CustTotalCount,
                CustCount = s.CustCount,
                OrderCount = s.OrderCount,
                OrderCountPercent = s.OrderCountPercent,
                SaleMoneys = s.SaleMoneys,
                SaleMoneysPercent = s.SaleMoneysPercent,
                Price = s.Price,
                CustPrice = s.CustPrice,
                OrderRate = s.OrderRate
            };
            // Groups by StaffName, so staff sharing one name fall into a single row.
            GroupOrder(data, orderlist, g => g.StaffName, expr, pagecount, pagenum, customerList.Count);
            return data;
        }


        /// <summary>
        /// 区域订单统计
        /// </summary>
        public static AreaOrderAnalysissData AreaOrderAnalysissData(Guid ManufacturersId, DateTime begin, DateTime end, string levelId, string areaId, int pagecount, int pagenum)
        {
            // Groups orders by root area, optionally limited to an area subtree and a level.
            OrderDataDAL orderDAL = new OrderDataDAL();
            AreaOrderAnalysissData data = new AreaOrderAnalysissData();
            AttributionAreaDataBll AreaBll = new AttributionAreaDataBll();
            CustomerDataBll customerBLL = new CustomerDataBll();
            LevelDataBll bll = new LevelDataBll();
            var strFilter = "";

            // Unlike the other reports, the area and level clauses build one filter used for
            // orders and customers alike.
            if (!string.IsNullOrEmpty(areaId) && areaId != "0")
            {
                var allareaId = areaId;
                foreach (var childarea in AreaBll.GetChild(Convert.ToInt64(areaId), ManufacturersId))
                {
                    allareaId += "," + childarea.Id;
                }
                strFilter += string.Format(" AND AttributionAreaId in ({0}) ", allareaId);
            }
            string levelname = "全部级别";
            if (!string.IsNullOrEmpty(levelId) && levelId != "0")
            {
                levelname = bll.GetModel(Convert.ToInt64(levelId)).Name;
                strFilter += string.Format(" AND LevelId = '{0}' ", SqlText(levelId));
            }
            // The second filter adds the same filters plus a call to the database function
            // dbo.fun_isSameAttributionArea comparing the order's area with
            // CustomerData.AttributionAreaId.
            var orderlist = orderDAL.GetOrderByDate(ManufacturersId, begin, end, strFilter, strFilter + " AND dbo.fun_isSameAttributionArea(AttributionAreaId,CustomerData.AttributionAreaId)=1 ");

            //已发布客户数
            var customerList = customerBLL.GetModelList(string.Format("ParentId='{0}' AND Release=1 {1}", ManufacturersId, strFilter));
            Expression<Func<OrderGroupItem, dynamic>> expr = s => new
            {
                RowNum = s.RowNum,
                RootAreaId = s.RootAreaId,
                RootAreaName = s.RootAreaName,
                LevelName = levelname,
                CustTotalCount = s.CustTotalCount,
                CustCount = s.CustCount,
                OrderCount = s.OrderCount,
                OrderCountPercent = s.OrderCountPercent,
                SaleMoneys = s.SaleMoneys,
                SaleMoneysPercent = s.SaleMoneysPercent,
                Price = s.Price,
                CustPrice = s.CustPrice,
                OrderRate = s.OrderRate
            };
            // Rows are grouped by RootAreaId; NewItem then swaps each key for RootAreaName.
            GroupOrder(data, orderlist, g => g.RootAreaId, expr, pagecount, pagenum, customerList.Count);
            return data;
        }

        /// <summary>
        /// 订单来源统计
        /// </summary>
        public static OrderSourceAnalysisData OrderSourceAnalysisData(Guid ManufacturersId, DateTime begin, DateTime end)
        {
            // Groups all orders in the range by order source, unpaged, then splits the sources two
            // ways.
            OrderDataDAL orderDAL = new OrderDataDAL();
            OrderSourceAnalysisData data = new OrderSourceAnalysisData();
            CustomerDataBll customerBLL = new CustomerDataBll();
            var orderlist = orderDAL.GetOrderByDate(ManufacturersId, begin, end, "", " AND 1=0 ");
            var customerList = customerBLL.GetModelList(string.Format("ParentId='{0}' AND Release=1 ", ManufacturersId));
            Expression<Func<OrderGroupItem, dynamic>> expr = s => new
            {
                RowNum = s.RowNum,
                OrderSource = s.OrderSource,
                CustCount = s.CustCount,
                OrderCount = s.OrderCount,
                OrderCountPercent = s.OrderCountPercent,
                SaleMoneys = s.SaleMoneys,
                SaleMoneysPercent = s.SaleMoneysPercent,
                Price = s.Price,
                CustPrice = s.CustPrice
            };
            // data already holds the overall OrderCount and TotalSaleMoneys from TotalData, which
            // serve as denominators below.
            var data1 = GroupOrder(data, orderlist, g => g.OrderSource, expr, 0, 0, customerList.Count);
            if (data1.Count > 0)
            {
                // Sources whose name contains "代" go to the SaleMan totals and all others to the
                // Cust totals, so the two parts always add up to the overall figures.
                var tmpdata = data1.Where(s => !s.OrderSource.Contains("代")).ToList();
                data.OrderCountByCust = tmpdata.Sum(s => s.OrderCount);
                data.OrderCountPercentByCust = Math.Round(data.OrderCountByCust * 100.0m / data.OrderCount, 2);
                data.SaleMoneysByCust = tmpdata.Sum(s => s.SaleMoneys);
                data.SaleMoneysPercentByCust = Math.Round(data.SaleMoneysByCust * 100.0m / data.TotalSaleMoneys, 2);
                tmpdata = data1.Where(s => s.OrderSource.Contains("代")).ToList();
                data.OrderCountBySaleMan = tmpdata.Sum(s => s.OrderCount);
                data.OrderCountPercentBySaleMan = Math.Round(data.OrderCountBySaleMan * 100.0m / data.OrderCount, 2);
                data.SaleMoneysBySaleMan = tmpdata.Sum(s => s.SaleMoneys);
                data.SaleMoneysPercentBySaleMan = Math.Round(data.SaleMoneysBySaleMan * 100.0m / data.TotalSaleMoneys, 2);

                // A second, independent split: sources containing "电脑" count as PC and all others
                // as Phone.
                tmpdata = data1.Where(s => s.OrderSource.Contains("电脑")).ToList();
                data.OrderCountByPC = tmpdata.Sum(s => s.OrderCount);
                data.OrderCountPercentByPC = Math.Round(data.OrderCountByPC * 100.0m / data.OrderCount, 2);
                data.SaleMoneysByPC = tmpdata.Sum(s => s.SaleMoneys);
                data.SaleMoneysPercentByPC = Math.Round(data.SaleMoneysByPC * 100.0m / data.TotalSaleMoneys, 2);
                tmpdata = data1.Where(s => !s.OrderSource.Contains("电脑")).ToList();
                data.OrderCountByPhone = tmpdata.Sum(s => s.OrderCount);
                data.OrderCountPercentByPhone = Math.Round(data.OrderCountByPhone * 100.0m / data.OrderCount, 2);
                data.SaleMoneysByPhone = tmpdata.Sum(s => s.SaleMoneys);
                data.SaleMoneysPercentByPhone = Math.Round(data.SaleMoneysByPhone * 100.0m / data.TotalSaleMoneys, 2);
            }
            return data;
        }



        /// <summary>
        /// 指定时间段统计
        /// </summary>
        public static OrderStatisticsData OrderStatisticsData(Guid ManufacturersId, DateTime dtbegin, DateTime dtend)
        {
            // Summarises orders and proceeds for one period, with no grouping.
            OrderStatisticsData data = new OrderStatisticsData();
            OrderDataDAL orderDAL = new OrderDataDAL();
            ProceedsDataDAL prodDAL = new ProceedsDataDAL();
            var orderlist = orderDAL.GetOrderByDate(ManufacturersId, dtbegin, dtend, "", " AND 1=0 ");
            var prodlist = prodDAL.GetProceedsData(ManufacturersId, dtbegin, dtend);
            // Totals are taken directly from the order rows.
            data.TotalSaleMoneys = orderlist.Sum(s => s.SaleMoneys);
            data.CustCount = orderlist.Select(s => s.CustomerId).Distinct().Count();
            data.OrderCount = orderlist.Count();
            // Each average is set only when its divisor is above zero; otherwise it keeps its
            // default.
            if (data.CustCount > 0)
            {
                data.CustPrice = Math.Round(data.TotalSaleMoneys / data.CustCount, 2);
            }
            if (data.OrderCount > 0)
            {
                data.Price = Math.Round(data.TotalSaleMoneys / data.OrderCount, 2);
            }
            // ProceedsType 1 rows are summed as received money; ProceedsType 0 rows form the
            // return total.
            var dt = prodlist.Where(s => s.ProceedsType == 1);
            data.ReceivedMoneys = dt.Sum(s => s.Money);
            dt = prodlist.Where(s => s.ProceedsType == 0);
            // The sum is negated, so type-0 entries stored as -30 and -20 report a return of 50.
            data.ReturnMoneys = -dt.Sum(s => s.Money);
            return data;
        }

        /// <summary>
        /// 增长率
        /// </summary>
        public static OrderStatisticsGrowRateData OrderStatisticsGrowRateData(Guid ManufacturersId, string type)
        {
            // Compares the latest completed day, week, month or quarter with the period just
            // before it and with an earlier matching period, based on the current clock.
            OrderStatisticsGrowRateData data = new OrderStatisticsGrowRateData();
            OrderDataDAL orderDAL = new OrderDataDAL();

            List<Model.Report.OrderData> orderlist = null, orderlist2 = null, orderlist3 = null;
            // endtime starts as today at midnight and is moved back to the period start below;
            // every range ends the day before endtime, so the current partial period is excluded.
            DateTime endtime = DateTime.Now.Date;
            DateTime begintime = DateTime.Now.Date;
            switch (type)
            {
                case "day":
                case "日":
                    // Loads eight days: yesterday is current, the day before is previous, and
                    // eight days ago (the same weekday one week before yesterday) is the
                    // comparison day.
                    begintime = endtime.AddDays(-8).Date;
                    var allorder = orderDAL.GetOrderByDate(ManufacturersId, begintime, endtime.AddDays(-1), "", " AND 1=0 ");
                    orderlist = allorder.Where(w => w.CreateTime.Date == endtime.AddDays(-1).Date).ToList();
                    orderlist2 = allorder.Where(w => w.CreateTime.Date == endtime.AddDays(-2).Date).ToList();
                    orderlist3 = allorder.Where(w => w.CreateTime.Date == endtime.AddDays(-8).Date).ToList();
                    break;
                case "week":
                case "周":
                    // Moves endtime back to this week's Monday: Sunday (0) goes back 6 days,
                    // Wednesday (3) goes back 1-3 = -2.
                    endtime = endtime.AddDays((int)endtime.DayOfWeek == 0 ? -6 : 1 - (int)endtime.DayOfWeek);
                    // The range reaches one year before the start of last week, so the matching
                    // week a year earlier is loaded.
                    begintime = endtime.AddDays(-7).AddYears(-1);
                    var allorder2 = orderDAL.GetOrderByDate(ManufacturersId, begintime, endtime.AddDays(-1), "", " AND 1=0 ");
                    orderlist = allorder2.Where(w => w.CreateTime.Date >= endtime.AddDays(-7).Date).ToList();
                    orderlist2 = allorder2.Where(w => w.CreateTime.Date >= endtime.AddDays(-14).Date && w.CreateTime.Date < endtime.AddDays(-7)).ToList();
                    // Orders before begintime plus 7 days form the week a year before last week.
                    orderlist3 = allorder2.Where(w => w.CreateTime.Date < begintime.AddDays(7).Date).ToList();
                    break;
                case "month":
                case "月":
                    // endtime becomes the first of this month; the 13-month range covers last
                    // month, the month before, and last month one year earlier.
                    endtime = new DateTime(endtime.Year, endtime.Month, 1);
                    begintime = endtime.AddMonths(-13);
                    var allorder3 = orderDAL.GetOrderByDate(ManufacturersId, begintime, endtime.AddDays(-1), "", " AND 1=0 ");
                    orderlist = allorder3.Where(w => w.CreateTime.ToString("yyyyMM") == endtime.AddMonths(-1).ToString("yyyyMM")).ToList();
                    orderlist2 = allorder3.Where(w => w.CreateTime.ToString("yyyyMM") == endtime.AddMonths(-2).ToString("yyyyMM")).ToList();
                    orderlist3 = allorder3.Where(w => w.CreateTime.ToString("yyyyMM") == endtime.AddMonths(-13).ToString("yyyyMM")).ToList();
                    break;
                case "quarter":
                case "季":
                    // Moves to the first month of the current quarter: August is month 8, (8-1)%3
                    // = 1, so the quarter starts in July.
                    endtime = new DateTime(endtime.Year, endtime.Month - (endtime.Month - 1) % 3, 1);
                    begintime = endtime.AddMonths(-15).Date;
                    var allorder4 = orderDAL.GetOrderByDate(ManufacturersId, begintime, endtime.AddDays(-1), "", " AND 1=0 ");
                    orderlist = allorder4.Where(w => w.CreateTime.Date >= endtime.AddMonths(-3).Date).ToList();
                    orderlist2 = allorder4.Where(w => w.CreateTime.Date >= endtime.AddMonths(-6).Date && w.CreateTime.Date < endtime.AddMonths(-3)).ToList();
                    // Orders before endtime minus 12 months fall in the first three months of the
                    // 15-month range, which is last quarter one year earlier.
                    orderlist3 = allorder4.Where(w => w.CreateTime.Date < endtime.AddMonths(-12).Date).ToList();
                    break;
                default:
                    begintime = endtime.AddDays(-8).Date;
                    var allorder5 = orderDAL.GetOrderByDate(ManufacturersId, begintime, endtime.AddDays(-1), "", " AND 1=0 ");
                    orderlist = allorder5.Where(w => w.CreateTime.Date == endtime.AddDays(-1).Date).ToList();
                    orderlist2 = allorder5.Where(w => w.CreateTime.Date == endtime.AddDays(-2).Date).ToList();
                    orderlist3 = allorder5.Where(w => w.CreateTime.Date == endtime.AddDays(-8).Date).ToList();
                    break;
            }
            // The Day-prefixed fields hold the current period whatever the type.
            data.DayTotalMoneys = orderlist.Sum(s => s.SaleMoneys);
            data.DayCustCount = orderlist.Select(s => s.CustomerId).Distinct().Count();
            data.DayOrderCount = orderlist.Count;
            // Customer price needs at least one order; with one order there is at least one
            // distinct customer.
            if (orderlist.Count > 0)
            {
                data.DayCustPrice = Math.Round(data.DayTotalMoneys / data.DayCustCount, 2);
            }
            // Growth rates are (current - previous) * 100 / previous; sales of 150 against 100
            // give 50.00.
            if (orderlist2.Count > 0)
            {
                var cust2count = orderlist2.Select(s => s.CustomerId).Distinct().Count();
                var moneys2 = orderlist2.Sum(s => s.SaleMoneys);
                if (moneys2 != default(decimal))
                    data.DayTotalMoneys_GrowRate = Math.Round((data.DayTotalMoneys - moneys2) * 100 / moneys2, 2);
                // orderlist2 is not empty here, so cust2count and orderlist2.Count are both at
                // least 1.
                data.DayCustCount_GrowRate = Math.Round((data.DayCustCount - cust2count) * 100.0M / cust2count, 2);
                data.DayOrderCount_GrowRate = Math.Round((data.DayOrderCount - orderlist2.Count) * 100.0M / orderlist2.Count, 2);
                var price2 = Math.Round(moneys2 / cust2count, 2);
                if (price2 != default(decimal))
                    data.DayCustPrice_GrowRate = Math.Round((data.DayCustPrice - price2) * 100 / price2, 2);
                // HasPrevious and HasSame tell the caller whether the comparison period had any
                // orders at all.
                data.HasPrevious = true;
            }
            // Same rules as the previous-period block, applied to the earlier comparison period.
            if (orderlist3.Count > 0)
            {
                var cust3count = orderlist3.Select(s => s.CustomerId).Distinct().Count();
                var moneys3 = orderlist3.Sum(s => s.SaleMoneys);
                if (moneys3 != default(decimal))
                    data.DayTotalMoneys_WeekGrowRate = Math.Round((data.DayTotalMoneys - moneys3) * 100 / moneys3, 2);
                data.DayCustCount_WeekGrowRate = Math.Round((data.DayCustCount - cust3count) * 100.0M / cust3count, 2);
                data.DayOrderCount_WeekGrowRate = Math.Round((data.DayOrderCount - orderlist3.Count) * 100.0M / orderlist3.Count, 2);
                var price3 = Math.Round(moneys3 / cust3count, 2);
                if (price3 != default(decimal))
                    data.DayCustPrice_WeekGrowRate = Math.Round((data.DayCustPrice - price3) * 100 / price3, 2);
                data.HasSame = true;
            }
            return data;

        }
        /// <summary>
        /// Groups orders by the given key, ranks groups by sales descending, fills totals, then
        /// pages and projects the rows into ListData.
        /// </summary>
        private static List<OrderGroupItem> GroupOrder<TKey>(AnalysisBaseData data, Model.Report.OrderData[] orderlist, Func<Model.Report.OrderData, TKey> groupkey, Expression<Func<OrderGroupItem, dynamic>> selector, int pagecount, int pagenum, int TotalCustCount)
        {
            OrderGroupItem item = null;
            List<OrderGroupItem> listdata = new List<OrderGroupItem>();
            // OrderByDescending gives the highest-sales group RowNum 1 and puts it first for the
            // First lookups in TotalData.
            foreach (var g in orderlist.GroupBy(groupkey).OrderByDescending(o => o.Sum(s => s.SaleMoneys)))
            {
                item = NewItem(g.Key.ToString(), listdata.Count + 1, g.ToList());
                listdata.Add(item);
            }
            TotalData(data, orderlist, listdata, TotalCustCount);
            // A pagecount of 0 or less means no paging; the page count rounds up, so 21 groups in
            // pages of 10 give 3.
            if (pagecount > 0)
            {
                data.PageCount = (int)Math.Ceiling(listdata.Count * 1.0 / pagecount);

                // A pagenum of 0 or less shows the first page and also shortens the returned list
                // to that page.
                if (pagenum <= 0)
                {
                    listdata = listdata.Take(pagecount).ToList();
                    data.ListData = listdata.Select(selector.Compile()).ToArray();
                }
                else
                {
                    // Take then Skip selects page pagenum; this branch returns the full list.
                    data.ListData = listdata.Take(pagecount * pagenum).Skip(pagecount * (pagenum - 1)).Select(selector.Compile()).ToArray();
                }
            }
            else
            {
                // Unpaged results stay a lazy projection.
                data.ListData = listdata.Select(selector.Compile());
            }
            data.Columns = GetColumnInfo(selector);
            return listdata;
        }

        /// <summary>
        /// Fills the summary fields of a grouped report from the raw orders and the group rows; the
        /// group rows must already exist.
        /// </summary>
        private static void TotalData(AnalysisBaseData data, Model.Report.OrderData[] orderlist, List<OrderGroupItem> listdata, int TotalCustCount)
        {
            // The distinct customer count comes from the raw orders, so a customer spread over
            // several groups counts once.
            data.CustCount = orderlist.Select(s => s.CustomerId).Distinct().Count();
            // Totals are sums of the rows, so the two-decimal rounding of each group's sales
            // carries into the total.
            data.TotalSaleMoneys = listdata.Sum(s => s.SaleMoneys);
            data.OrderCount = listdata.Sum(s => s.OrderCount);
            data.CustTotalCount = TotalCustCount;
            // All min, max and percentage figures are skipped when there are no orders, leaving
            // their defaults.
            if (orderlist.Length > 0)
            {
                data.Price = Math.Round(data.TotalSaleMoneys / data.OrderCount, 2);
                data.CustPrice = Math.Round(data.TotalSaleMoneys / data.CustCount, 2);

                data.MaxOrderCount = listdata.Max(m => m.OrderCount);
                // First returns the earliest row with the maximum; in GroupOrder output that is
                // the higher-sales group on a tie.
                data.MaxOrderCountKey = listdata.First(f => f.OrderCount == data.MaxOrderCount).GroupKey;
                data.MaxOrderCountPercent = Math.Round(data.MaxOrderCount * 100.0m / data.OrderCount, 2);

                data.MaxSaleMoneys = listdata.Max(m => m.SaleMoneys);
                data.MaxSaleMoneysKey = listdata.First(f => f.SaleMoneys == data.MaxSaleMoneys).GroupKey;
                // Percentages of sales are taken only when the total is positive; groups of 600,
                // 300 and 100 give a maximum share of 60.00.
                if (data.TotalSaleMoneys > 0)
                    data.MaxSaleMoneysPercent = Math.Round(data.MaxSaleMoneys * 100.0m / data.TotalSaleMoneys, 2);

                data.MinOrderCount = listdata.Min(m => m.OrderCount);
                data.MinOrderCountKey = listdata.First(f => f.OrderCount == data.MinOrderCount).GroupKey;
                data.MinOrderCountPercent = Math.Round(data.MinOrderCount * 100.0m / data.OrderCount, 2);

                data.MinSaleMoneys = listdata.Min(m => m.SaleMoneys);
                data.MinSaleMoneysKey = listdata.First(f => f.SaleMoneys == data.MinSaleMoneys).GroupKey;
                if (data.TotalSaleMoneys > 0)
                    data.MinSaleMoneysPercent = Math.Round(data.MinSaleMoneys * 100.0m / data.TotalSaleMoneys, 2);
                data.MinPrice = listdata.Min(m => m.Price);
                data.MinPriceKey = listdata.First(f => f.Price == data.MinPrice).GroupKey;
                data.MaxPrice = listdata.Max(m => m.Price);
                data.MaxPriceKey = listdata.First(f => f.Price == data.MaxPrice).GroupKey;
                data.MinCustPrice = listdata.Min(m => m.CustPrice);
                data.MinCustPriceKey = listdata.First(f => f.CustPrice == data.MinCustPrice).GroupKey;
                data.MaxCustPrice = listdata.Max(m => m.CustPrice);
                data.MaxCustPriceKey = listdata.First(f => f.CustPrice == data.MaxCustPrice).GroupKey;
                data.MinOrderRate = listdata.Min(m => m.OrderRate);
                data.MinOrderRateKey = listdata.First(f => f.OrderRate == data.MinOrderRate).GroupKey;
                data.MaxOrderRate = listdata.Max(m => m.OrderRate);
                data.MaxOrderRateKey = listdata.First(f => f.OrderRate == data.MaxOrderRate).GroupKey;
                // Averages are per group row, so 1000 in sales over 4 groups gives 250.00.
                data.AvgSaleMoneys = Math.Round(data.TotalSaleMoneys / listdata.Count, 2);
                data.AvgOrderCount = Math.Round(data.OrderCount * 1.0M / listdata.Count, 2);
                listdata.ForEach(t =>
                {
                    // Row percentages are stored as strings with two decimals, such as "30.00" for
                    // 300 of 1000.
                    if (data.TotalSaleMoneys != 0)
                        t.SaleMoneysPercent = string.Format("{0:0.00}", t.SaleMoneys * 100.0M / data.TotalSaleMoneys);
                });
                listdata.ForEach(t =>
                {
                    t.OrderCountPercent = string.Format("{0:0.00}", t.OrderCount * 100.0M / data.OrderCount);
                });
            }
            // The overall order rate is the share of released customers who ordered, such as 45 of
            // 180 giving 25.00; it is left unset when there are no customers.
            if (data.CustTotalCount > 0)
                data.OrderRate = Math.Round((decimal)data.CustCount * 100.0M / (decimal)data.CustTotalCount, 2);

        }
    }
}
