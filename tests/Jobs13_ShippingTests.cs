/*
 * Exercises the shipping calls of the order web service: stock room and carrier lists, correcting
 * a delivery's carrier and tracking number, refusing stock out for an unchecked order, a
 * customer's receipt confirmation, and a signed ERP stock-out on the foreign web service. Delivery
 * reads back an order's single delivery row, so tests can see what a change stored. The ERP test
 * also reads the database directly through BaseDal to check the output count and charged money the
 * call wrote.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 13, shipping and stock out (UDenwebCustomrOrderService.asmx). Rows of its own: tests/data/BraveRelDemo/13_shipping.sql
    /// (customer c1300000-...-0001; shipped orders 713000001 (delivery 713001) and 713000002 (delivery 713002, 中通快递, corrected to 顺丰速运 by a test);
    /// stock rooms 丙一号仓 (default) / 丙二号仓; carriers 顺丰速运, 中通快递, 停用快递 (not released)).
    /// </summary>
    public class Jobs13_ShippingTests
    {
        const string Receiver = "c1300000-0000-0000-0000-000000000001";
        const string Service = "/UDenwebCustomrOrderService.asmx/";

        static JToken Delivery(long orderId)
        {
            // Single fails the test unless the order has exactly one delivery.
            return ((JArray)TestEnv.Json(TestEnv.Get(Service + "GetLogisticsDataList?dbkey={0}&orderId={1}", TestEnv.DbName, orderId))).Single();
        }

        [Fact]
        public void StockRoomsOfTheSupplierComeDefaultFirst()
        {
            var rooms = (JArray)TestEnv.Json(TestEnv.Get(Service + "GetStockRoomList?mid={0}&cid={1}", TestEnv.ManufacturerId, Receiver));
            var names = rooms.Select(r => (string)r["RoomName"]).ToList();

            // The default room's name comes back with (默认) appended.
            Assert.Contains("丙一号仓(默认)", names);
            Assert.Contains("丙二号仓", names);
            // rooms[0] must be the default, which shows the default is listed first.
            Assert.True((bool)rooms[0]["IsDefault"]);
        }

        [Fact]
        public void CarriersInUseAreListedByPinyin()
        {
            var names = ((JArray)TestEnv.Json(TestEnv.Get(Service + "GetLogisticsCompany?dbkey={0}&ManufacturersId={1}", TestEnv.DbName, TestEnv.ManufacturerId)))
                .Select(c => (string)c["Name"]).ToList();

            Assert.DoesNotContain("停用快递", names);
            // The >= 0 check is needed because IndexOf returns -1 for a missing name, which would
            // also be less than the other index.
            Assert.True(names.IndexOf("顺丰速运") >= 0 && names.IndexOf("顺丰速运") < names.IndexOf("中通快递"));
        }

        [Fact]
        public void DeliveryShowsItsCarrierAndNumberAndTheyCanBeCorrected()
        {
            // ComPanyId 713201 is the new carrier's id; its name, the new number and the remark
            // are read back through order 713000002's delivery.
            var saved = TestEnv.Json(TestEnv.Get(Service + "SaveShipmenLogisticCompanyData?dbkey={0}&logisticsId={1}&ShipmentsTime={2}&ComPanyId={3}&Remark={4}&LogisticsNo={5}",
                TestEnv.DbName, 713002, "2019-07-04 08:00:00", 713201, "改发顺丰", "SF1300000002"));
            var after = Delivery(713000002);

            Assert.True((bool)saved["Result"]);
            Assert.Equal("顺丰速运", (string)after["LogisticsCompanyName"]);
            Assert.Equal("SF1300000002", (string)after["LogisticsNo"]);
            Assert.Equal("改发顺丰", (string)after["Remark"]);
        }

        [Fact]
        public void OrderStillWaitingForItsCheckIsNotStockedOut()
        {
            // order 713000003 is new (OrderState 1, 待订单审核)
            var answer = TestEnv.Json(TestEnv.Get(Service + "OutStock?dbkey={0}&orderId={1}&outjson={2}&sysUserId={3}&userType=1&stockRoomId={4}",
                TestEnv.DbName, 713000003, "[{\"ProductId\":1001,\"OutputCount\":1,\"IsGift\":false}]", TestEnv.ManufacturerId, "c1300000-0000-0000-0000-0000000000a1"));

            // The message names the missing order check as the reason for the refusal.
            Assert.False((bool)answer["Result"]);
            Assert.Equal("订单未审核不能出库", (string)answer["Message"]);
        }

        [Fact]
        public void CustomerConfirmsReceiptOnce()
        {
            // The same receipt confirmation is sent twice; the service answers a bare true or
            // false, and only the first call may succeed.
            string first = TestEnv.Get(Service + "UpdateLogOuptState?dbkey={0}&LogId={1}&userType=2", TestEnv.DbName, 713001).Trim();
            string second = TestEnv.Get(Service + "UpdateLogOuptState?dbkey={0}&LogId={1}&userType=2", TestEnv.DbName, 713001).Trim();

            Assert.Equal("true", first);
            Assert.Equal("false", second);
            // State 4 is the delivery row's state after receipt.
            Assert.Equal(4, (int)Delivery(713000001)["State"]);
        }

        /// <summary>The ERP's signed stock-out call of WelleLixForeignWebService.asmx (MD5 of jsonData=..&amp;mid=..&amp;timestamp=.., no secret).</summary>
        static JToken ErpOutStock(string method, string jsonData)
        {
            string mid = TestEnv.ManufacturerId.ToString();
            // A fixed timestamp keeps the signed string identical in every run.
            long timestamp = 1562385600L;
            string sign;
            using (var md5 = System.Security.Cryptography.MD5.Create())
                sign = string.Concat(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes("jsonData=" + jsonData + "&mid=" + mid + "&timestamp=" + timestamp)).Select(b => b.ToString("x2")));
            // The form must carry the same jsonData, mid and timestamp that were signed, or the
            // sign won't match them.
            return TestEnv.Json(TestEnv.Post("/WelleLixForeignWebService.asmx/" + method, new System.Collections.Generic.Dictionary<string, string> {
                { "mid", mid }, { "jsonData", jsonData }, { "sign", sign }, { "timestamp", timestamp.ToString() } }));
        }

        [Fact]
        public void ErpStockOutOfPartOfALineIsChargedForThePartOnly()
        {
            // order 713000004: 1001 x5 @90, none out yet; the customer holds a deposit of 1000 (13_shipping.sql)
            var answer = ErpOutStock("OutStock_OrderDetailPayment", "{\"invoice\":{\"StockNo\":\"R13-1\",\"SalesName\":\"ERP\",\"ErpOutOrderNo\":\"CK13000004\"},"
                + "\"invoiceDetail\":[{\"OrderId\":\"713000004\",\"OrderCount\":2,\"OrderDetailId\":\"713000401\",\"StockNo\":\"R13-1\"}]}");
            var db = new BraveRel.DAL.BaseDal(TestEnv.DbName);

            // The answer is an array that must hold exactly one result, and that result must
            // succeed.
            Assert.True((bool)Assert.Single((JArray)answer)["Result"], answer.ToString());
            // Output row 713304 shows 2 of the line's 5 units went out.
            Assert.Equal(2m, System.Convert.ToDecimal(db.GetSingle("SELECT OutputCount FROM OutputData WHERE Id=713304")));
            // The charge covers the 2 units sent, not the whole line of 5 x 90 = 450.
            Assert.Equal(180m, System.Convert.ToDecimal(db.GetSingle("SELECT Money FROM ProceedsData WHERE OrderId=713000004")));   // 2 x 90
        }
    }
}
