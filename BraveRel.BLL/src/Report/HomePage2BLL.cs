/*
 * Builds the figures for a manufacturer's report home page and supplies date-label helpers.
 * HomePageData fills one HomePage2Data: it counts unfinished orders by state, then splits this
 * month's and last month's orders into per-day sales, today and yesterday, customer counts and
 * average spend. Last month's data also covers yesterday when today is the first. It then adds the
 * SMS balance, a fixed monthly target with progress, pending return bills and deposit totals.
 * DateHelper's extension methods turn a date into a Monday-to-Sunday week label or a
 * year-and-quarter label.
 */
using System;
using System.Linq;
using BraveRel.Comm;
using BraveRel.DAL.Report;
using BraveRel.Model.Report;

namespace BraveRel.BLL.Report
{
    public static class DateHelper
    {
        public static string ToWeek(this DateTime dt)
        {
            // Joins the Monday and the Sunday of dt's week, so a Wednesday yields the Monday two
            // days before and the Sunday four days after.
            return string.Format("{0}-{1}", GetWeekFirstDay(dt), GetWeekLastDay(dt));
        }
        private static string GetWeekFirstDay(DateTime datetime)
        {
            int interval = Convert.ToInt32(datetime.DayOfWeek);
            // DayOfWeek numbers Sunday as 0, so Sunday steps back six days to Monday; other days
            // step back by 1 - interval, e.g. Thursday (4) gives -3.
            int getinterval = interval == 0 ? -6 : 1 - interval;
            return datetime.AddDays(getinterval).ToString("yyyy.MM.dd");
        }
        private static string GetWeekLastDaySat(DateTime datetime)
        {
            int interval = Convert.ToInt32(datetime.DayOfWeek);
            int getinterval = 6 - interval;
            return datetime.AddDays(getinterval).ToString("yyyy.MM.dd");
        }
        private static string GetWeekLastDay(DateTime datetime)
        {
            int interval = Convert.ToInt32(datetime.DayOfWeek);
            // Sunday is already the last day and stays put; any other day moves ahead 7 -
            // interval, e.g. Monday (1) gives +6.
            int getinterval = interval == 0 ? 0 : 7 - interval;
            return datetime.AddDays(getinterval).ToString("yyyy.MM.dd");
        }

        public static string ToQuarter(this DateTime dt)
        {
            // The quarter is the ceiling of Month / 3: month 5 gives 1 + 1 = 2, and month 6 gives
            // 2 + 0 = 2.
            return string.Format("{0}年第{1}季度", dt.Year, dt.Month / 3 + (dt.Month % 3 > 0 ? 1 : 0));
        }
    }
    public class HomePage2BLL
    {
        public static HomePage2Data HomePageData(Guid ManufacturersId)
        {
            OrderDataDAL OddL = new OrderDataDAL();
            SMSBalance SmsL = new SMSBalance();
            HomePage2Data Data = new HomePage2Data();
            #region 获取全部未完结的订单 分类统计
            Model.Report.OrderData[] ModelData = OddL.GetNOFinshOrder(ManufacturersId);
            // Each count matches one exact state string, so an order in any other state falls into
            // none of the five counts.
            Data.OrderCheck = ModelData.Count(c => c.OrderState == "待订单审核");
            Data.FinanceCheck = ModelData.Count(c => c.OrderState == "待财务审核");
            Data.OutPutCheck = ModelData.Count(c => c.OrderState == "待出库");
            Data.ShipmentsCheck = ModelData.Count(c => c.OrderState == "待发货");
            Data.ReceiveCheck = ModelData.Count(c => c.OrderState == "待收货");
            #endregion
            #region  获取本月订单数据
            DateTime First = DateTime.Now.Date;
            // Steps back to the first of the month, e.g. on the 17th, 1 - 17 = -16 days.
            DateTime MonthDate = First.AddDays(1 - First.Day);
            DateTime EndDate = MonthDate.AddMonths(1);
            // EndDate is the first of next month and LastEndDate the first of last month, so
            // LastMonthModelData covers the month before this one. GetOrderByDate counts its end day
            // whole, so last month's data ends on the day before MonthDate.
            DateTime LastEndDate = MonthDate.AddMonths(-1);
            Model.Report.OrderData[] monthModelData = OddL.GetOrderByDate(ManufacturersId, MonthDate, EndDate, "", " AND 1=0 ");
            Model.Report.OrderData[] LastMonthModelData = OddL.GetOrderByDate(ManufacturersId, LastEndDate, MonthDate.AddDays(-1), "", " AND 1=0 ");
            #region  获取每天的销售金额
            // Index i - 1 holds day i. Days the month lacks, such as the 31st in a 30-day month,
            // stay 0.
            Data.MonthData = new decimal[31];
            Data.LastMonthData = new decimal[31];
            Data.TargetData = new decimal[31];
            for (int i = 1; i <= 31; i++)
            {
                Data.MonthData[i - 1] = Math.Round(monthModelData.Where(w => w.CreateTime.Day == i).Sum(s => s.SaleMoneys), 2);
                Data.LastMonthData[i - 1] = Math.Round(LastMonthModelData.Where(w => w.CreateTime.Day == i).Sum(s => s.SaleMoneys), 2);
                // The daily target series is a flat 100000 on every day.
                Data.TargetData[i - 1] = 100000;
            }
            #endregion
            // Orders are matched by day number alone, which picks out today because monthModelData
            // holds only this month's orders.
            Data.DayOrderCount = monthModelData.Where(w => w.CreateTime.Day == DateTime.Now.Day).Count();
            // On the first of a month yesterday lies in last month's data.
            Model.Report.OrderData[] yesterdayModelData = DateTime.Now.Day == 1 ? LastMonthModelData : monthModelData;
            Data.YesterdayOrderCount = yesterdayModelData.Where(w => w.CreateTime.Day == DateTime.Now.AddDays(-1).Day).Count();
            Data.DayMoneys = monthModelData.Where(w => w.CreateTime.Day == DateTime.Now.Day).Sum(s => Math.Round(s.SaleMoneys, 2));
            Data.YesterdayMoneys = yesterdayModelData.Where(w => w.CreateTime.Day == DateTime.Now.AddDays(-1).Day).Sum(s => Math.Round(s.SaleMoneys, 2));
            Data.MonthCustCount = monthModelData.Select(s => s.CustomerId).Distinct().Count();
            Data.MonthMoneys = monthModelData.Sum(s => Math.Round(s.SaleMoneys, 2));
            // With no customers the average is 0 rather than a division by zero; e.g. 1000 spread
            // over 3 customers gives 333.33.
            Data.MonthCustPrice = Data.MonthCustCount == 0 ? 0 : Math.Round(Data.MonthMoneys / Data.MonthCustCount, 2);

            Data.LastMonthCustCount = LastMonthModelData.Select(s => s.CustomerId).Distinct().Count();
            // Unlike MonthMoneys, this sums the unrounded amounts before dividing and rounds only
            // the result.
            Data.LastMonthCustPrice = Data.LastMonthCustCount == 0 ? 0 : Math.Round((LastMonthModelData.Sum(s => s.SaleMoneys) / Data.LastMonthCustCount), 2);
            Data.DateTime = DateTime.Now;

            #endregion
            #region 获取短信余量
            // The balance row is chosen by a filter string built from the manufacturer id.
            BraveRel.Model.SMSBalance ModelSms = SmsL.GetModel(string.Format("ManufacturersId='{0}'", ManufacturersId));
            Data.SurplusQty = ModelSms.SurplusQty;
            #endregion
            #region 获取月目标
            Data.TargetMoneys = 100000;
            #endregion
            #region 获取目标进度
            // Progress is a percentage of the fixed target, e.g. 25000 of sales gives 25.00.
            Data.TargetProgress = Math.Round((Data.MonthMoneys / Data.TargetMoneys) * 100, 2);
            #endregion
            #region 获取销售退货单
            ReturnBillBll BllR = new ReturnBillBll();
            // Only bills in flow state 10 or 20 are fetched once and then split in memory into the
            // two counts.
            var RetBill = BllR.GetModelList("FlowState=10 OR FlowState=20");
            Data.ReturnCheck = RetBill.Where(w => w.FlowState == 10).Count();
            Data.ReturnShipmentsCheck = RetBill.Where(w => w.FlowState == 20).Count();
            #endregion
            #region 获取收款单
            ProceedsDataBll BllP = new ProceedsDataBll();
            //未完结的收款单数
            Data.ProceedCheck = BllP.GetCount("State=1");
            // 预收款总金额
            CustomerDataBll BllC = new CustomerDataBll();
            Data.PreDeposit = Math.Round(BllC.GetDepositSum(string.Empty), 2);
            // 获取今日预收款收入与使用金额
            var ProData = BllP.GetModelList("DateDiff(dd,CreateTime,getdate())=0  And Release=1");
            // ProData holds today's released proceeds records. Info codes 1, 2, 5, 6, 8 and 10
            // count as deposit income, while codes 3, 4, 7 and 11 count as deposit use below. Each
            // amount is rounded to 2 places before summing.
            Data.DayPreDeposit = ProData.Where(w => w.ProceedsInfo == 1 || w.ProceedsInfo == 5 || w.ProceedsInfo == 6 || w.ProceedsInfo == 8
            || w.ProceedsInfo == 2 || w.ProceedsInfo == 10).Sum(s => Math.Round(s.Money, 2));
            Data.PreDepositUsed = ProData.Where(w => w.ProceedsInfo == 3 || w.ProceedsInfo == 4 || w.ProceedsInfo == 7 || w.ProceedsInfo == 11)
                .Sum(s => Math.Round(s.Money, 2));
            #endregion
            return Data;
        }

    }
}
