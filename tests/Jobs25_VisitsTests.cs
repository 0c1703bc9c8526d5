/*
 * Checks the visit and footprint endpoints against seeded rows. Visits fetches one page of ten for
 * a customer name, with the manufacturer as both mid and affidataId; Products flattens one day's
 * ProductRecordList into its product ids. The expected dates are computed from DateTime.Today, so
 * the seeded rows and the tests must fall on the same day. AddVisitReturnRecord and
 * DeleteProductFootmarks change rows, and AFootprintIsDeletedOnce passes only on freshly loaded
 * data.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 25, visits and footprints (WelleLixWebService.asmx). Rows of its own: tests/data/BraveRelDemo/25_visits.sql
    /// (足迹客户甲 looked at 1001 today, 1002 yesterday and 1001 ten days ago; 退货客户乙 looked at 1002 today; footprints
    /// 625001/625002 of 足迹客户甲).
    /// </summary>
    public class Jobs25_VisitsTests
    {
        const string Service = "/WelleLixWebService.asmx/";
        const string Visitor = "c2500000-0000-0000-0000-000000000001";
        const string Returner = "c2500000-0000-0000-0000-000000000002";

        static JToken Visits(string method, string name)
        {
            // content is the customer name searched for; the manufacturer is sent as affidataId,
            // whereas the salesman test puts a staff id in that place.
            return TestEnv.Json(TestEnv.Get(Service + method + "?mid={0}&affidataId={0}&content={1}&pageSize=10&pageIndex=1", TestEnv.ManufacturerId, name));
        }

        static long[] Products(JToken day)
        {
            return day["ProductRecordList"].Select(p => (long)p["ProductId"]).ToArray();
        }

        [Fact]
        public void ManufacturerSeesTheLastSevenDaysVisitsPerCustomerAndDay()
        {
            var days = Visits("GetVisitorRecordSevenDays", "足迹客户甲");

            // 2 here stands for the visits of today and yesterday; the seeded visit ten days ago
            // is outside the seven days.
            Assert.Equal(2, (int)days["ReturnObj2"]);
            var list = (JArray)days["ReturnObj"];
            // Days come newest first, and each day keeps its own product list.
            Assert.Equal(new[] { DateTime.Today, DateTime.Today.AddDays(-1) }, list.Select(d => (DateTime)d["VisitDate"]));
            Assert.Equal(new long[] { 1001 }, Products(list[0]));
            Assert.Equal(new long[] { 1002 }, Products(list[1]));
            Assert.Equal("足迹客户甲", (string)list[0]["CustomerName"]);
        }

        [Fact]
        public void TheCustomersSalesmanSeesTheirVisitsAnUnknownIdSeesNone()
        {
            // A staff id sent as affidataId still sees both days of this customer, which the test
            // name attributes to the customer's salesman.
            var staff = TestEnv.Json(TestEnv.Get(Service + "GetVisitorRecordSevenDays?mid={0}&affidataId={1}&content={2}&pageSize=10&pageIndex=1",
                TestEnv.ManufacturerId, "22222222-2222-2222-2222-222222222222", "足迹客户甲"));
            // content is empty, so the count of 0 comes from the unknown affidataId alone and not
            // from a name filter.
            var unknown = TestEnv.Json(TestEnv.Get(Service + "GetVisitorRecordSevenDays?mid={0}&affidataId={1}&content=&pageSize=10&pageIndex=1",
                TestEnv.ManufacturerId, Guid.NewGuid()));

            Assert.Equal(2, (int)staff["ReturnObj2"]);
            Assert.Equal(0, (int)unknown["ReturnObj2"]);
        }

        [Fact]
        public void HistoryKeepsEveryVisitAndOneDayCanBeOpened()
        {
            var history = Visits("GetVisitorHistoryRecord", "足迹客户甲");
            // The date goes as yyyy-MM-dd; yesterday's single seeded visit was to 1002.
            var yesterday = TestEnv.Json(TestEnv.Get(Service + "GetCustomerVisitProductList?mid={0}&affidataId={0}&customerId={1}&date={2}&pageSize=10&pageIndex=1",
                TestEnv.ManufacturerId, Visitor, DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd")));

            var customer = Assert.Single((JArray)history["ReturnObj"]);
            // The history counts all three visits, including the one ten days ago that the
            // seven-day view leaves out.
            Assert.Equal(3, (int)customer["ProductTotalCount"]);
            Assert.Equal("足迹客户甲", (string)yesterday["CustomerName"]);
            Assert.Equal(new long[] { 1002 }, Products(yesterday));
        }

        [Fact]
        public void EveryDayOfACustomerListsThatDaysProducts()
        {
            var days = TestEnv.Json(TestEnv.Get(Service + "GetCustomerVisitProductDailyList?mid={0}&affidataId={0}&customerId={1}&seachDate={2}&pageIndex=1&pageSize=10",
                TestEnv.ManufacturerId, Visitor, DateTime.Today.ToString("yyyy-MM-dd")));

            // Each day's ids are joined into one string so that order is compared; the three
            // visits come one per day, newest first, even though seachDate is today.
            Assert.Equal(new[] { "1001", "1002", "1001" }, ((JArray)days["ReturnObj"]).Select(d => string.Join(",", Products(d))));
        }

        [Fact]
        public void ReturnedProductsAreMarkedOnTheVisitsAndNeedProductIds()
        {
            string path = Service + "AddVisitReturnRecord?mid={0}&affidataId={0}&customerId={1}&pids={2}";

            var marked = TestEnv.Json(TestEnv.Get(path, TestEnv.ManufacturerId, Returner, "1002"));
            // An empty pids is refused with a false Result, and no visit is marked.
            var none = TestEnv.Json(TestEnv.Get(path, TestEnv.ManufacturerId, Returner, ""));

            Assert.True((bool)marked["Result"]);
            Assert.False((bool)none["Result"]);
            // The two Singles prove that the customer has one history row with one visit, which
            // now carries IsReturn.
            var visit = Assert.Single(Assert.Single((JArray)Visits("GetVisitorHistoryRecord", "退货客户乙")["ReturnObj"])["ProductRecordList"]);
            Assert.True((bool)visit["IsReturn"]);
        }

        [Fact]
        public void AFootprintIsDeletedOnce()
        {
            string path = Service + "DeleteProductFootmarks?manufacturersId={0}&recordId=625002";

            // The same request twice: the first call deletes record 625002 and the second finds it
            // gone.
            Assert.Equal("删除成功", (string)TestEnv.Json(TestEnv.Get(path, TestEnv.ManufacturerId))["Message"]);
            Assert.Equal("删除失败,浏览记录不存在", (string)TestEnv.Json(TestEnv.Get(path, TestEnv.ManufacturerId))["Message"]);
            // A random manufacturer id is refused with the parameter error before the record is
            // looked at.
            Assert.Equal("参数错误", (string)TestEnv.Json(TestEnv.Get(Service + "DeleteProductFootmarks?manufacturersId={0}&recordId=625001", Guid.NewGuid()))["Message"]);
        }
    }
}
