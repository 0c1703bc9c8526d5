/*
 * Builds the home page dashboard for one database key. It produces counts of orders waiting at
 * each stage and sales totals and order counts for today, yesterday, this month and last month. It
 * also produces a per-day sales series for the current month. A single order query through
 * ChartBll feeds every one of these figures, and only the pending-confirmation count comes from
 * ProceedsDataBll. Both helpers are created on each call with the stored database name, so the key
 * given to the constructor decides which database all figures come from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    public class HomePageBll
    {
        /// <summary>
        /// Database key passed to ChartBll and ProceedsDataBll; the parameterless constructor
        /// leaves it as an empty string.
        /// </summary>
        private string _dbName;
        private ChartBll chartBll;
        private ProceedsDataBll proceedsBll;

        public HomePageBll()
        {
            _dbName = "";
        }
        public HomePageBll(string dbkey)
        {
            _dbName = dbkey;
        }
        
        public HomePage GetHomePageData(string whereForOrder, string whereForProcceeds)
        {
            // The helpers are rebuilt on every call, so they always use the current _dbName.
            proceedsBll = new ProceedsDataBll(_dbName);
            chartBll = new ChartBll(_dbName);
            HomePage homePage = new HomePage();
            #region 待办事项
            // Every pending count and sales figure below is filtered in memory from this one list,
            // so whereForOrder limits all of them, not only the to-do counts.
            List<Model.OrderData> orders = chartBll.GetOrderChart(whereForOrder);
            //待审核
            homePage.OrderCheck = orders.Where(a => a.OrderState == 1).Count();
            //待财审
            homePage.FinanceCheck = orders.Where(a => a.OrderState == 2).Count();
            //待生产
            homePage.NotOutPut = orders.Where(a => a.OrderState == 3).Count();
            //待发货
            homePage.NotShipments = orders.Where(a => a.OrderState == 4).Count();
            //待确认
            homePage.ReceiveCheck = proceedsBll.GetCount(whereForProcceeds);
            #endregion
            #region 销售额
            decimal TodayMoney = 0;
            decimal YesterdayMoney = 0;
            decimal ThisMonthMoney = 0;
            decimal LastMonthMoney = 0;
            var nextMonthTime = DateTime.Now.AddMonths(1);
            var lastMonthTime = DateTime.Now.AddMonths(-1);
            var thisMonth = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            #region  每日销售额
            // Each period window leaves out OrderState 7, and the same four lists are used for
            // both the money totals and the order counts.
            var todayOrder = orders.Where(a => a.CreateTime > DateTime.Today && a.CreateTime < DateTime.Today.AddDays(1) && a.OrderState != 7).ToList();
            var yesterdayOrderOrder = orders.Where(a => a.CreateTime > DateTime.Today.AddDays(-1) && a.CreateTime < DateTime.Today && a.OrderState != 7).ToList();
            // The month window runs from the first of this month to the first of next month;
            // AddMonths carries December into January of the next year.
            var thisMonthOrder = orders.Where(a => a.CreateTime > thisMonth && a.CreateTime < new DateTime(nextMonthTime.Year, nextMonthTime.Month, 1) && a.OrderState != 7).ToList();
            var lastMonthOrder = orders.Where(a => a.CreateTime > new DateTime(lastMonthTime.Year, lastMonthTime.Month, 1) && a.CreateTime < thisMonth && a.OrderState != 7).ToList();
            foreach (var item in todayOrder)
            {
                TodayMoney += item.NewSumPrice;
            }
            foreach (var item in yesterdayOrderOrder)
            {
                YesterdayMoney += item.NewSumPrice;
            }
            foreach (var item in thisMonthOrder)
            {
                ThisMonthMoney += item.NewSumPrice;
            }
            foreach (var item in lastMonthOrder)
            {
                LastMonthMoney += item.NewSumPrice;
            }
            // Money figures are rounded to two decimals and stored as strings.
            homePage.TodayMoney = Math.Round(TodayMoney, 2).ToString();
            homePage.YesterdayMoney = Math.Round(YesterdayMoney, 2).ToString();
            homePage.ThisMonthMoney = Math.Round(ThisMonthMoney, 2).ToString();
            homePage.LastMonthMoney = Math.Round(LastMonthMoney, 2).ToString();
            homePage.TodayCount = todayOrder.Count();
            homePage.YesterdayCount = yesterdayOrderOrder.Count();
            homePage.ThisMonthCount = thisMonthOrder.Count();
            homePage.LastMonthCount = lastMonthOrder.Count();
            #endregion
            #region 绘表
            List<string> TimeList = new List<string>();
            List<string> MoneyList = new List<string>();
            //本月销售额统计
            DateTime startTimeForMonth = DateTime.Now, endTimeForMonth = DateTime.Now;
            //从本月1号开始
            startTimeForMonth = DateTime.Now.AddDays(1);//访问时间总是延后的，访问时+1天，确保当日已完成的销售额已统计
            // Example: if now is the 15th at 10:00, start is the 16th at 10:00 and end is the 1st
            // at 00:00, so ts.Days is 15 and the loop emits one point for each day from the 1st to
            // the 15th, today included.
            endTimeForMonth = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            TimeSpan ts = startTimeForMonth.Subtract(endTimeForMonth);
            for (int i = 0; i < ts.Days; i++)
            {
                decimal sum = 0;
                var time = endTimeForMonth.AddDays(i);
                var nextTime = endTimeForMonth.AddDays(i + 1);
                // Each day is cut from thisMonthOrder, so the OrderState 7 exclusion applies here
                // too; a day with no orders yields 0.
                var items = thisMonthOrder.Where(a => a.CreateTime > time && a.CreateTime < nextTime).ToList();
                for (int p = 0; p < items.Count(); p++)
                {
                    sum += items[p].NewSumPrice;
                }
                // TimeList and MoneyList stay index-aligned: entry i of each describes the same
                // day.
                TimeList.Add(time.ToString("yyyy-MM-dd"));
                MoneyList.Add(Math.Round(sum, 2).ToString());
            }
            homePage.TimeList = TimeList;
            homePage.MoneyList = MoneyList;
            #endregion
            #endregion
            return homePage;
        }

    }
}
