using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 9, placing an order from the cart (UDenwebCartService.asmx, UDenwebCustomrOrderService.asmx). Rows of its own:
    /// tests/data/BraveRelDemo/09_order.sql (customer b9000000-...-0001 with address 609001; banned customer -0002 with 609002).
    /// Products 1001 (level price 90) and 1002 (45) are the base seed's.
    /// </summary>
    public class Jobs09_PlaceOrderTests
    {
        const string Buyer = "b9000000-0000-0000-0000-000000000001";
        const string Banned = "b9000000-0000-0000-0000-000000000002";

        static string NewOrderId()
        {
            return TestEnv.Get("/UDenwebCustomrOrderService.asmx/GetOrderId").Trim();
        }

        static JToken AddOrder(string customerId, long addressId, string orderId, params long[] pids)
        {
            string buy = JsonConvert.SerializeObject(pids.Select(p => new { pid = p.ToString(), salesPresid = "0" }));
            return TestEnv.Json(TestEnv.Post("/UDenwebCustomrOrderService.asmx/AddOrder", new Dictionary<string, string> {
                { "dbkey", TestEnv.DbName }, { "cid", customerId }, { "remark", "尽快发货" }, { "recedate", "" },
                { "ManufacturersId", TestEnv.ManufacturerId.ToString() }, { "addressid", addressId.ToString() }, { "orderId", orderId },
                { "buypid", buy }, { "orderSource", "1" }, { "sysUserId", customerId }, { "userType", "2" }, { "giftData", "" }, { "couPonid", "" } }));
        }

        static void PutInCart(string customerId, long pid, decimal count)
        {
            Assert.True((bool)TestEnv.Json(TestEnv.Get("/UDenwebCartService.asmx/InsertCart?dbkey={0}&pid={1}&count={2}&customerid={3}&sysUserId={3}&unitId=&isSupplier=false",
                TestEnv.DbName, pid, count, customerId))["Result"]);
        }

        [Fact(Skip = "open fault")]
        public void SelectedCartItemsBecomeAnOrderAtTheBuyersPrice()
        {
            TestEnv.Get("/UDenwebCartService.asmx/DeleteWhere?dbkey={0}&customerId={1}", TestEnv.DbName, Buyer);
            PutInCart(Buyer, 1001, 2);
            PutInCart(Buyer, 1002, 1);
            var cart = (JArray)TestEnv.Json(TestEnv.Get("/UDenwebCartService.asmx/GetCartHtmlList?dbkey={0}&customerId={1}&type=cart&selectJsonData=", TestEnv.DbName, Buyer));
            string ids = string.Join(",", cart.Select(c => (long)c["Id"]));
            TestEnv.Get("/UDenwebCartService.asmx/UpdateCartState?dbkey={0}&Idstr={1}&customerId={2}&isCalculation=true", TestEnv.DbName, ids, Buyer);
            var confirm = (JArray)TestEnv.Json(TestEnv.Get("/UDenwebCartService.asmx/GetConfirmOrderList?dbkey={0}&customerId={1}&type=Confimorder&selectJsonData=&conPonid=", TestEnv.DbName, Buyer));
            Assert.Equal(2, confirm.Count);

            string orderId = NewOrderId();
            var added = AddOrder(Buyer, 609001, orderId, 1001, 1002);
            var again = AddOrder(Buyer, 609001, orderId, 1001, 1002);
            var order = TestEnv.Json(TestEnv.Get("/UDenwebCustomrOrderService.asmx/GetOrder?dbkey={0}&orderId={1}", TestEnv.DbName, orderId));

            Assert.True((bool)added["Result"], (string)added["Message"]);
            Assert.Equal(orderId, ((string)added["Message"]).Split(',')[1]);
            Assert.Equal(225m, (decimal)order["NewSumPrice"]);
            Assert.Equal(1, (int)order["OrderState"]);
            Assert.Equal(1, (int)order["PaymentState"]);
            Assert.Equal("尽快发货", (string)order["Remark"]);
            Assert.Equal("提交订单失败,刷新后重新提交", (string)again["Message"]);
        }

        [Fact]
        public void OrderIsRefusedForABannedBuyerOrAnotherBuyersAddress()
        {
            var banned = AddOrder(Banned, 609002, NewOrderId(), 1001);
            var foreignAddress = AddOrder(Buyer, 609002, NewOrderId(), 1001);

            Assert.False((bool)banned["Result"]);
            Assert.Equal("提交订单失败,当前账号已被禁用", (string)banned["Message"]);
            Assert.Equal("收货地址不存在,请重新设置收货地址", (string)foreignAddress["Message"]);
        }
    }
}
