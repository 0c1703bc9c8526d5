/*
 * Checks the statistics service against a manufacturer seeded only for these tests, so counts and
 * sums are exact. Statistic builds every URL with dbkey set to TestEnv.DbName and parentId set to
 * Manufacturer, and varies the user id and userType (1 for the manufacturer, 3 for staff here).
 * Chart adds the fixed range and blank filters for the manufacturer's view. All calls read only,
 * so the tests do not depend on their order.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 20, statistics (WelleLixWebStatisticService.asmx). Rows of their own: tests/data/BraveRelDemo/20_statistics.sql, a
    /// manufacturer of its own (c2000000-...-0001) with two staff, two customers and four orders in March 2021, one cancelled.
    /// </summary>
    public class Jobs20_StatisticsTests
    {
        const string Manufacturer = "c2000000-0000-0000-0000-000000000001";
        const string StaffA = "c2000000-0000-0000-0000-000000000021";
        const string StaffB = "c2000000-0000-0000-0000-000000000022";
        /// <summary>
        /// A three-day window, first page of ten; the order chart answers with one entry per day of
        /// it.
        /// </summary>
        const string Range = "&beginTime=2021-03-01&endTime=2021-03-03&pageIndex=1&pageSize=10";

        static JToken Statistic(string method, string userId, int userType, string query)
        {
            // query is appended as it stands, so it must begin with "&" or be empty.
            return TestEnv.Json(TestEnv.Get("/WelleLixWebStatisticService.asmx/" + method + "?dbkey={0}&parentId={1}&userId={2}&userType={3}" + query,
                TestEnv.DbName, Manufacturer, userId, userType));
        }

        static JToken Chart(string method)
        {
            // Blank filters leave the sales unfiltered.
            return Statistic(method, Manufacturer, 1, Range + "&levelId=&areaId=&customerId=&agencyId=&isOrderByDesc=false&categoryId=&staffId=");
        }

        [Fact]
        public void ManufacturersHomeCountsItsOrdersToDoLeavingOutTheCancelled()
        {
            var home = Statistic("GetHomeData", Manufacturer, 1, "");

            // Of the four seeded orders the cancelled one is left out: the to-do figures add up to
            // 2 + 1 + 1 across three states.
            Assert.Equal(2, (int)home["OrderCheck"]);
            Assert.Equal(0, (int)home["FinanceCheck"]);
            Assert.Equal(1, (int)home["NotOutPut"]);
            Assert.Equal(0, (int)home["NotShipments"]);
            Assert.Equal(1, (int)home["ReceiveCheck"]);
            // StaffCount arrives as a string, "2" for the two seeded staff.
            Assert.Equal("2", (string)home["StaffCount"]);
            // One entry per day of the current month up to today: run on the 15th, the list holds
            // 15.
            Assert.Equal(DateTime.Today.Day, ((JArray)home["TimeList"]).Count);
        }

        [Fact]
        public void StaffSeesOnlyTheFiguresOfTheirOwnCustomers()
        {
            var a = Statistic("GetHomeData", StaffA, 3, "");
            var b = Statistic("GetHomeData", StaffB, 3, "");
            var staffChart = Statistic("GetOrderChartData", StaffB, 3, Range + "&levelId=&areaId=&customerId=&agencyId=&isOrderByDesc=false");

            // Staff A's and B's figures add up to the manufacturer's: order checks 1 + 1 = 2,
            // not-output 1 + 0 = 1, receive checks 1 + 0 = 1.
            Assert.Equal(new[] { 1, 1, 1 }, new[] { (int)a["OrderCheck"], (int)a["NotOutPut"], (int)a["ReceiveCheck"] });
            Assert.Equal(new[] { 1, 0, 0 }, new[] { (int)b["OrderCheck"], (int)b["NotOutPut"], (int)b["ReceiveCheck"] });
            // B's customer bought 30.00 in the range, the same 30 that 统计客户乙 shows in the customer
            // chart.
            Assert.Equal("30.00", (string)staffChart["OrderPriceSum"]);
        }

        [Fact]
        public void OrderChartGivesEveryDayOfTheRangeInOrderAndPages()
        {
            var chart = Chart("GetOrderChartData");
            var page2 = Statistic("GetOrderChartData", Manufacturer, 1,
                "&beginTime=2021-03-01&endTime=2021-03-03&pageIndex=2&pageSize=2&levelId=&areaId=&customerId=&agencyId=&isOrderByDesc=true");

            // Three orders from two customers, excluding the cancelled one, totalling 150 + 30 + 0
            // = 180.00.
            Assert.Equal(3, (int)chart["OrderCountSum"]);
            Assert.Equal(2, (int)chart["OrderCustomerSum"]);
            Assert.Equal("180.00", (string)chart["OrderPriceSum"]);
            Assert.Equal(new[] { "2021-03-01", "2021-03-02", "2021-03-03" }, chart["List"].Select(d => (string)d["DateTime"]).ToArray());
            // The third day has no orders but still appears, with zero price and count.
            Assert.Equal(new[] { 150m, 30m, 0m }, chart["List"].Select(d => (decimal)d["OrderPrice"]).ToArray());
            Assert.Equal(new[] { 2, 1, 0 }, chart["List"].Select(d => (int)d["OrderCount"]).ToArray());
            // With pages of two sorted descending, the three days split as two and one, so page 2
            // holds only the earliest day.
            Assert.Equal(3, (int)page2["DataSum"]);
            Assert.Equal("2021-03-01", (string)Assert.Single(page2["List"])["DateTime"]);
        }

        [Fact]
        public void CustomerAreaStaffAndProductChartsShareOutTheSameSales()
        {
            var customers = Chart("GetCustomerChartData");
            var areas = Chart("GetAreaChartData");
            var staff = Chart("GetStaffChartData");
            var products = Chart("GetProductChartData");
            // staffId narrows the staff chart to that one staff member.
            var oneStaff = Statistic("GetStaffChartData", Manufacturer, 1, Range + "&areaId=&staffId=" + StaffB);

            // Each share is a customer's part of 180: 150 / 180 = 0.8333 and 30 / 180 = 0.1667, to
            // four places.
            Assert.Equal(new[] { "统计客户甲:150:0.8333", "统计客户乙:30:0.1667" },
                customers["List"].Select(c => c["CustomerName"] + ":" + (double)c["OrderPrice"] + ":" + (double)c["PricePercent"]).ToArray());
            // Sales of a customer without an area are grouped under 无区域.
            Assert.Equal(new[] { "统计华北:150", "无区域:30" }, areas["List"].Select(c => c["Area"] + ":" + (double)c["OrderPrice"]).ToArray());
            Assert.Equal(new[] { "统计员甲:150", "统计员乙:30" }, staff["List"].Select(c => c["Staff"] + ":" + (double)c["OrderPrice"]).ToArray());
            // P1001 sold one unit for 100 and P1002 two for 80; 100 + 80 makes the same 180 as the
            // order total.
            Assert.Equal(new[] { "P1001:1:100", "P1002:2:80" },
                products["List"].Select(c => c["ProductCode"] + ":" + (double)c["ProductCount"] + ":" + (double)c["ProductPrice"]).ToArray());
            Assert.All(new[] { customers, areas, staff }, c => Assert.Equal("180.00", (string)c["OrderPriceSum"]));
            Assert.Equal("180.00", (string)products["ProductPriceSum"]);
            Assert.Equal("统计员乙", (string)Assert.Single(oneStaff["List"])["Staff"]);
        }

        [Fact]
        public void HomeDataOfAnAdministratorWithoutParentIdIsAnswered()
        {
            // A merchant administrator (userType 1) is scoped by its own id; the parent id may be left empty.
            var home = TestEnv.Json(TestEnv.Get("/WelleLixWebStatisticService.asmx/GetHomeData?dbkey={0}&parentId=&userId={1}&userType=1",
                TestEnv.DbName, Guid.NewGuid()));

            // A random user id with an empty parentId still gets an answer, with no orders.
            Assert.Equal(0, (int)home["OrderCheck"]);
        }

        [Fact]
        public void ManufacturerWithoutOrdersGetsEmptyFigures()
        {
            // The same random Guid as parentId and userId gives a manufacturer with no data at
            // all.
            var home = TestEnv.Json(TestEnv.Get("/WelleLixWebStatisticService.asmx/GetHomeData?dbkey={0}&parentId={1}&userId={1}&userType=1",
                TestEnv.DbName, Guid.NewGuid()));
            var chart = Statistic("GetOrderChartData", Guid.NewGuid().ToString(), 1, Range + "&levelId=&areaId=&customerId=&agencyId=&isOrderByDesc=false");

            Assert.Equal(0, (int)home["OrderCheck"]);
            Assert.Equal("0", (string)home["StaffCount"]);
            // The empty sum reads "0", not "0.00".
            Assert.Equal("0", (string)chart["OrderPriceSum"]);
            // Even without orders, every day of the range is still listed.
            Assert.Equal(3, ((JArray)chart["List"]).Count);
        }
    }
}
