/*
 * Reads a buyer's orders, counts, details and operation log from UDenwebCustomrOrderService and
 * checks them against the seeded orders. It then runs two writes: a remark change on one order and
 * the approval of another. Orders lists the buyer's orders by state, and Order fetches a single
 * order by id. The remark test reads the current remark first, because the log message it checks
 * quotes both the old and the new text.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 10, a buyer's orders (UDenwebCustomrOrderService.asmx). Rows of its own: tests/data/BraveRelDemo/10_orders.sql
    /// (customer ba000000-...-0001: order 610000001 new/unpaid 320.00 with two lines (608003 x2, 608004 x4) and two log steps,
    /// order 610000002 paid/shipped 80.00; customer ba000000-...-0002: order 610000003 new/unpaid, remark 原备注, changed by the update test)
    /// and tests/data/BraveRelDemo/10_orders_approval.sql (customer ba000000-...-0003: order 610000004 new, line 608004 x2, approved from the app).
    /// </summary>
    public class Jobs10_OrdersTests
    {
        const string Buyer = "ba000000-0000-0000-0000-000000000001";
        const string Changer = "ba000000-0000-0000-0000-000000000002";

        /// <summary>
        /// State 0 returns both seeded orders, while 5 returns only the shipped one.
        /// </summary>
        static JArray Orders(int state)
        {
            return (JArray)TestEnv.Json(TestEnv.Get("/UDenwebCustomrOrderService.asmx/GetOrderList?dbkey={0}&customerId={1}&Payment=&StartDate=&endDate=&state={2}&pagesize=10&pageIndex=1",
                TestEnv.DbName, Buyer, state));
        }

        static JToken Order(long id)
        {
            return TestEnv.Json(TestEnv.Get("/UDenwebCustomrOrderService.asmx/GetOrder?dbkey={0}&orderId={1}", TestEnv.DbName, id));
        }

        [Fact]
        public void BuyerSeesItsOrdersNewestFirstWithTheirLinesAndByState()
        {
            var all = Orders(0);
            var shipped = Orders(5);

            // Newest first: the shipped order 610000002 comes before 610000001.
            Assert.Equal(new[] { 610000002L, 610000001L }, all.Select(o => (long)o["Id"]).ToArray());
            // all[1] is the unpaid order 610000001, because of that ordering.
            var first = all[1];
            Assert.Equal(2, first["ProductDetailList"].Count());
            // TotalNumber sums the line quantities: 2 + 4 = 6.
            Assert.Equal(6m, (decimal)first["TotalNumber"]);
            Assert.Equal(320m, (decimal)first["PaidMoney"]); // nothing paid yet: all of it is still to pay
            Assert.Equal(610000002L, (long)Assert.Single(shipped)["Id"]);
        }

        [Fact]
        public void OrderShowsItsAmountDueAndItsLines()
        {
            var order = Order(610000001);
            var one = (JArray)TestEnv.Json(TestEnv.Get("/UDenwebCustomrOrderService.asmx/GetOrderOneData?dbkey={0}&customerId={1}&orderId={2}", TestEnv.DbName, Buyer, 610000001));
            var lines = (JArray)Assert.Single(one)["ProductDetailList"];

            Assert.Equal("DD10000001", (string)order["OrderNo"]);
            // 320 = 2 × 80 for 608003 plus 160 for the four of 608004.
            Assert.Equal(320m, (decimal)order["NewSumPrice"]);
            Assert.Equal(320m, (decimal)order["PaidMoney"]);
            Assert.Equal(new[] { 608003L, 608004L }, lines.Select(l => (long)l["ProductId"]).OrderBy(p => p).ToArray());
            Assert.Equal(80m, (decimal)lines.Single(l => (long)l["ProductId"] == 608003)["Price"]);
        }

        [Fact]
        public void CountsOfOrdersToPayAndToReceive()
        {
            // flag 3 counts orders to pay and flag 5 orders to receive; each holds one of the two
            // seeded orders, answered as plain text.
            Assert.Equal("1", TestEnv.Get("/UDenwebCustomrOrderService.asmx/GetOrderCount?dbkey={0}&customerId={1}&flag=3", TestEnv.DbName, Buyer).Trim());
            Assert.Equal("1", TestEnv.Get("/UDenwebCustomrOrderService.asmx/GetOrderCount?dbkey={0}&customerId={1}&flag=5", TestEnv.DbName, Buyer).Trim());
        }

        [Fact]
        public void SalesOrderListFromAStartDateKeepsTheOrdersOfThatDay()
        {
            // The start date is the creation day of 610000002, so keeping it shows the start day
            // is included.
            string body = TestEnv.Get("/UDenwebCustomrOrderService.asmx/GetSuOrderList?dbkey={0}&customerId={1}&ManufacturersId={2}&OrderNo=&StaffId=&AttributionAreaId=&Payment=&OrderType=&StartDate={3}&endDate=&state=0&pagesize=10&pageIndex=1",
                TestEnv.DbName, Buyer, TestEnv.ManufacturerId, "2019-05-02");
            // An empty body is taken as no orders.
            var ids = (body.Trim().Length == 0 ? new JArray() : (JArray)TestEnv.Json(body)).Select(o => (long)o["Id"]).ToList();

            Assert.Contains(610000002L, ids);      // created 2019-05-02 10:00, on the start day
            Assert.DoesNotContain(610000001L, ids); // created 2019-05-01
        }

        [Fact]
        public void OperationLogListsTheStepsNewestFirst()
        {
            var log = (JArray)TestEnv.Json(TestEnv.Get("/UDenwebCustomrOrderService.asmx/GetBillOperationLog?dbkey={0}&OrderId={1}", TestEnv.DbName, 610000001));

            // Newest first: the review step was logged after the submit step.
            Assert.Equal(new[] { "订单审核", "提交订单" }, log.Select(l => (string)l["ActionName"]).ToArray());
        }

        [Fact]
        public void BuyerChangesTheRemarkAndTheChangeIsLogged()
        {
            string before = (string)Order(610000003)["Remark"];   // 原备注 as seeded; the last run's remark on a used database
            // The ticks suffix makes the remark differ from the last run's, so the check sees a
            // real change.
            string remark = "改后备注" + System.DateTime.Now.Ticks % 1000000;
            // ReceiveTime and addressId are sent as well, and the answer is a bool as text.
            string answer = TestEnv.Get("/UDenwebCustomrOrderService.asmx/UpdateOrder?dbkey={0}&orderId={1}&remark={2}&ReceiveTime={3}&addressId={4}&remarkList=",
                TestEnv.DbName, 610000003, remark, "2019-05-13", 610002);
            var log = (JArray)TestEnv.Json(TestEnv.Get("/UDenwebCustomrOrderService.asmx/GetBillOperationLog?dbkey={0}&OrderId={1}", TestEnv.DbName, 610000003));

            Assert.Equal("true", answer.Trim().ToLower());
            Assert.Equal(remark, (string)Order(610000003)["Remark"]);
            // The log must quote the remark read before the change and the new one.
            Assert.Contains(log, l => ((string)l["Message"]).Contains("原备注内容为：" + before + ",修改后备注内容为：" + remark));
        }

        [Fact]
        public void ManufacturerApprovesANewOrderFromTheAppAndItGoesOnToFinanceCheck()
        {
            // One updated line of 2 × 608004 at 40, whose total of 80 matches OrderPrice in the
            // query.
            string line = "[{\"Id\":610000401,\"ProductId\":608004,\"OrderCount\":2,\"UnitCount\":2,\"UnitId\":301,\"Conversion\":1,\"Price\":40,\"OldPrice\":40}]";
            // isAppover true with isSave false is sent by the manufacturer with userType 1; the
            // log checked below records it as an approval.
            var answer = TestEnv.Json(TestEnv.Get("/UDenwebCustomrOrderService.asmx/UpdateSuOrder?dbkey={0}&OrderPrice=80&newPrivilegePrice=0&orderId={1}&communication=&remark=&ReceiveTime="
                + "&deletestrId=&updatejson={2}&addressId=&isAppover=true&isSave=false&sysUserId={3}&userType=1&specialPrice=&specialCause=&addProductJson=&isUpdateProcessData=false&remarkList=",
                TestEnv.DbName, 610000004, line, TestEnv.ManufacturerId));
            var log = (JArray)TestEnv.Json(TestEnv.Get("/UDenwebCustomrOrderService.asmx/GetBillOperationLog?dbkey={0}&OrderId={1}", TestEnv.DbName, 610000004));

            Assert.Equal("保存成功", (string)answer["Message"]);
            Assert.Equal(2, (int)Order(610000004)["OrderState"]);   // 待财务审核, as the app's OrderCheck gives a checked order
            Assert.Contains(log, l => (string)l["Message"] == "App操作订单审核" && (string)l["OpTypeName"] == "Approve");
        }
    }
}
