/*
 * Drives the cart and order web services over HTTP through TestEnv.Get and TestEnv.Post and checks
 * the JSON answers: prices, states and refusal messages. An order is placed in a fixed sequence:
 * clear the buyer's cart with DeleteWhere, add products with InsertCart, read the cart for its
 * line ids, mark those lines selected with UpdateCartState, then fetch a fresh id from GetOrderId
 * and post AddOrder. All tests but one share the same buyer and cart, so each one that fills the
 * cart clears it first. Products, levels, addresses and stock come from the seed scripts.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using BraveRel.DAL;
using BraveRel.Model.Enum;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 9, placing an order from the cart (UDenwebCartService.asmx, UDenwebCustomrOrderService.asmx). Rows of its own:
    /// tests/data/BraveRelDemo/09_order.sql (customer b9000000-...-0001 with address 609001; banned customer -0002 with 609002; stock 100000 of 608003/608004).
    /// The buyers are at level 608 and order 608003 (level price 80) and 608004 (40) of 08_cart.sql.
    /// </summary>
    public class Jobs09_PlaceOrderTests
    {
        const string Buyer = "b9000000-0000-0000-0000-000000000001";
        const string Banned = "b9000000-0000-0000-0000-000000000002";

        /// <summary>
        /// The id comes from the service, trimmed of surrounding whitespace, and is sent unchanged
        /// to AddOrder and the later lookups.
        /// </summary>
        static string NewOrderId()
        {
            return TestEnv.Get("/UDenwebCustomrOrderService.asmx/GetOrderId").Trim();
        }

        /// <summary>
        /// buypid is a JSON list with one entry per product and no presell, e.g. pids 608003 and
        /// 608004 give [{"pid":"608003","salesPresid":"0"},{"pid":"608004","salesPresid":"0"}]; the
        /// customer also acts as sysUserId with userType 2.
        /// </summary>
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
            // Fails the test at once if the cart refuses the product, so later steps do not run on
            // a wrong cart.
            Assert.True((bool)TestEnv.Json(TestEnv.Get("/UDenwebCartService.asmx/InsertCart?dbkey={0}&pid={1}&count={2}&customerid={3}&sysUserId={3}&unitId=&isSupplier=false",
                TestEnv.DbName, pid, count, customerId))["Result"]);
        }

        [Fact]
        public void SelectedCartItemsBecomeAnOrderAtTheBuyersPrice()
        {
            // Clears lines left by earlier tests so only the two lines below are selected.
            TestEnv.Get("/UDenwebCartService.asmx/DeleteWhere?dbkey={0}&customerId={1}", TestEnv.DbName, Buyer);
            PutInCart(Buyer, 608003, 2);
            PutInCart(Buyer, 608004, 1);
            var cart = (JArray)TestEnv.Json(TestEnv.Get("/UDenwebCartService.asmx/GetCartHtmlList?dbkey={0}&customerId={1}&type=cart&selectJsonData=", TestEnv.DbName, Buyer));
            string ids = string.Join(",", cart.Select(c => (long)c["Id"]));
            // Marks every line read back from the cart as selected; the confirm list then has to
            // hold exactly those two.
            TestEnv.Get("/UDenwebCartService.asmx/UpdateCartState?dbkey={0}&Idstr={1}&customerId={2}&isCalculation=true", TestEnv.DbName, ids, Buyer);
            var confirm = (JArray)TestEnv.Json(TestEnv.Get("/UDenwebCartService.asmx/GetConfirmOrderList?dbkey={0}&customerId={1}&type=Confimorder&selectJsonData=&conPonid=", TestEnv.DbName, Buyer));
            Assert.Equal(2, confirm.Count);

            string orderId = NewOrderId();
            var added = AddOrder(Buyer, 609001, orderId, 608003, 608004);
            // The same order id is posted again after it was placed; the second post must be
            // refused with the repeat message checked below.
            var again = AddOrder(Buyer, 609001, orderId, 608003, 608004);
            var order = TestEnv.Json(TestEnv.Get("/UDenwebCustomrOrderService.asmx/GetOrder?dbkey={0}&orderId={1}", TestEnv.DbName, orderId));

            Assert.True((bool)added["Result"], (string)added["Message"]);
            // The success message is comma-separated with the order id as its second part.
            Assert.Equal(orderId, ((string)added["Message"]).Split(',')[1]);
            Assert.Equal(200m, (decimal)order["NewSumPrice"]);   // 2 x 80 + 1 x 40
            Assert.Equal(1, (int)order["OrderState"]);
            Assert.Equal(1, (int)order["PaymentState"]);
            Assert.Equal("尽快发货", (string)order["Remark"]);
            Assert.Equal("提交订单失败,刷新后重新提交", (string)again["Message"]);
        }

        [Fact]
        public void OrderDiscountIsTakenOnlyOffTheLinesOutsideACrossLevelPresell()
        {
            // level 608's order promotion: 10% off (金额满折, Privilege 90) from 100.00; a running cross-level presell
            // (IsAcross) of 608004 keeps its line out of it: of 2 x 608003 (160) and 1 x 608004, 10% of 160 comes off
            var promBll = new BraveRel.BLL.PromotionData(TestEnv.DbName);
            var ruleBll = new BraveRel.BLL.PromotionRuleData(TestEnv.DbName);
            var db = new BaseDal(TestEnv.DbName);
            // One id is shared by the promotion, its rule and the presell row, so finally can
            // remove all three by it.
            long id = 880000000 + new Random().Next(99999999);
            Guid activityId = Guid.NewGuid();
            try
            {
                // The promotion runs from yesterday to two days ahead and applies to level 608
                // only, written in a comma-delimited list.
                Assert.True(promBll.Add(new Model.PromotionData { Id = id, ManufacturersId = TestEnv.ManufacturerId, ActivityId = activityId, Name = "订单满折", BeginTime = DateTime.Today.AddDays(-1), EndTime = DateTime.Today.AddDays(2), State = (int)PromotionState.Effective, LevelIds = ",608,", AttributionAreaIds = ",0,", CustomerIds = "", Category = (int)PromotionCategory.OrderPromotion, CreateTime = DateTime.Now, UpdateTime = DateTime.Now, Release = true, PromotionMainId = activityId }));
                Assert.True(ruleBll.Add(new Model.PromotionRuleData { Id = id, PromotionId = id, PromotionRule = (int)PromotionRule.AppreciablyNarrowDiscount, Condition = 100, Privilege = 90, Gifts = "", Release = true }));
                // The presell covers 608004 from yesterday to two days ahead with IsAcross set,
                // which is what keeps that line out of the discount.
                db.ExecuteSql("INSERT INTO SalesPresell (Id, ManufacturersId, Title, ProductId, UnitId, Conversion, StartTime, EndTime, PresellPrice, IsOpen, TotalNumber, SoldQty, VirtualQty, State, ApplyTo, Type, CreateTime, IsAcross, IsAgencyOpen)"
                    + " VALUES (@Id, @M, 'presell', 608004, 301, 1, @Start, @End, 30, 0, 1000, 0, 0, 1, 1, 1, @Start, 1, 0)",
                    new SqlParameter("@Id", id), new SqlParameter("@M", TestEnv.ManufacturerId), new SqlParameter("@Start", DateTime.Today.AddDays(-1)), new SqlParameter("@End", DateTime.Today.AddDays(2)));
                TestEnv.Get("/UDenwebCartService.asmx/DeleteWhere?dbkey={0}&customerId={1}", TestEnv.DbName, Buyer);
                PutInCart(Buyer, 608003, 2);
                PutInCart(Buyer, 608004, 1);
                var cart = (JArray)TestEnv.Json(TestEnv.Get("/UDenwebCartService.asmx/GetCartHtmlList?dbkey={0}&customerId={1}&type=cart&selectJsonData=", TestEnv.DbName, Buyer));
                TestEnv.Get("/UDenwebCartService.asmx/UpdateCartState?dbkey={0}&Idstr={1}&customerId={2}&isCalculation=true", TestEnv.DbName, string.Join(",", cart.Select(c => (long)c["Id"])), Buyer);

                var confirm = (JArray)TestEnv.Json(TestEnv.Get("/UDenwebCartService.asmx/GetConfirmOrderList?dbkey={0}&customerId={1}&type=Confimorder&selectJsonData=&conPonid=", TestEnv.DbName, Buyer));

                // 10% of 160 is 16; if the 40 of 608004 were counted too, the discount would be
                // 20.
                Assert.Equal(16m, (decimal)confirm[0]["TotalDiscountPrice"]);
            }
            finally
            {
                // Rows are removed in reverse order of creation: cart, presell, rule, promotion.
                TestEnv.Get("/UDenwebCartService.asmx/DeleteWhere?dbkey={0}&customerId={1}", TestEnv.DbName, Buyer);
                db.ExecuteSql("DELETE FROM SalesPresell WHERE Id=@Id", new SqlParameter("@Id", id));
                ruleBll.Delete(id);
                promBll.Delete(id);
            }
        }

        [Fact]
        public void OrderAboveTheStockIsRefused()
        {
            // the manufacturer keeps 100000 of 608004 (09_order.sql) and does not allow selling beyond stock
            TestEnv.Get("/UDenwebCartService.asmx/DeleteWhere?dbkey={0}&customerId={1}", TestEnv.DbName, Buyer);
            // 100001 is one above the stock of 100000, the smallest count that must be refused.
            PutInCart(Buyer, 608004, 100001);
            var cart = (JArray)TestEnv.Json(TestEnv.Get("/UDenwebCartService.asmx/GetCartHtmlList?dbkey={0}&customerId={1}&type=cart&selectJsonData=", TestEnv.DbName, Buyer));
            TestEnv.Get("/UDenwebCartService.asmx/UpdateCartState?dbkey={0}&Idstr={1}&customerId={2}&isCalculation=true", TestEnv.DbName, (long)Assert.Single(cart)["Id"], Buyer);

            var refused = AddOrder(Buyer, 609001, NewOrderId(), 608004);
            // The cart is cleared before the assertions, so a failed assertion does not leave the
            // oversized line for other tests.
            TestEnv.Get("/UDenwebCartService.asmx/DeleteWhere?dbkey={0}&customerId={1}", TestEnv.DbName, Buyer);

            Assert.False((bool)refused["Result"]);
            Assert.Equal("购物车商品乙【编码P608004】库存不足 ，只能订购100000件", (string)refused["Message"]);
        }

        [Fact]
        public void OrderIsRefusedForABannedBuyerOrAnotherBuyersAddress()
        {
            // The banned customer orders with its own address, so only the ban can be the cause of
            // the refusal.
            var banned = AddOrder(Banned, 609002, NewOrderId(), 608003);
            // Address 609002 belongs to the banned customer, so the regular buyer is refused for
            // using an address that is not its own.
            var foreignAddress = AddOrder(Buyer, 609002, NewOrderId(), 608003);

            Assert.False((bool)banned["Result"]);
            Assert.Equal("提交订单失败,当前账号已被禁用", (string)banned["Message"]);
            Assert.Equal("收货地址不存在,请重新设置收货地址", (string)foreignAddress["Message"]);
        }

        [Fact]
        public void AnOrderIdAlreadyPlacedIsARepeat()
        {
            // checkOrderRepeat looks the order id up by id (OrderData.Exists(long)), not as a where clause
            string check = "/UDenwebCustomrOrderService.asmx/checkOrderRepeat{0}?dbkey={1}&ManufacturersId={2}&CustomerId={3}&orderId={4}&payId=&money=";

            // The first format argument picks the operation name: empty gives checkOrderRepeat,
            // "Bool" gives checkOrderRepeatBool.
            Assert.Equal("该订单已经存在，不能重复提交", TestEnv.Get(check, "", TestEnv.DbName, TestEnv.ManufacturerId, Buyer, 610000001).Trim());
            // A fresh id has not been placed, so the Bool form answers True.
            Assert.Equal("True", TestEnv.Get(check, "Bool", TestEnv.DbName, TestEnv.ManufacturerId, Buyer, NewOrderId()).Trim());
        }

        [Fact]
        public void RetryingAnOrderWithItsOwnGiftsKeepsThem()
        {
            // isOldGift reads the order's gift lines (IsGift=1) and the retry keeps them
            TestEnv.Get("/UDenwebCartService.asmx/DeleteWhere?dbkey={0}&customerId={1}", TestEnv.DbName, Buyer);
            // isSupplier=true with the manufacturer as sysUserId uses the supplier-side cart,
            // which is read with GetSuCartHtmlList and selected with UpdateSuCartState.
            TestEnv.Get("/UDenwebCartService.asmx/InsertCart?dbkey={0}&pid=608003&count=1&customerid={1}&sysUserId={2}&unitId=&isSupplier=true", TestEnv.DbName, Buyer, TestEnv.ManufacturerId);
            var cart = (JArray)TestEnv.Json(TestEnv.Get("/UDenwebCartService.asmx/GetSuCartHtmlList?dbkey={0}&customerId={1}&type=cart&selectJsonData=", TestEnv.DbName, Buyer));
            TestEnv.Get("/UDenwebCartService.asmx/UpdateSuCartState?dbkey={0}&Idstr={1}&customerId={2}&isCalculation=true", TestEnv.DbName, (long)Assert.Single(cart)["Id"], Buyer);
            string orderId = NewOrderId(), mid = TestEnv.ManufacturerId.ToString();
            // The order carries one gift line, one of 608004, through giftData next to the bought
            // 608003.
            var added = TestEnv.Json(TestEnv.Post("/UDenwebCustomrOrderService.asmx/AddSuOrder", new Dictionary<string, string> {
                { "dbkey", TestEnv.DbName }, { "cid", Buyer }, { "communication", "" }, { "remark", "" }, { "recedate", "" }, { "ManufacturersId", mid },
                { "addressid", "609001" }, { "orderId", orderId }, { "buypid", "[{\"pid\":\"608003\",\"salesPresid\":\"0\"}]" }, { "orderSource", "0" },
                { "sysUserId", mid }, { "userType", "1" }, { "giftData", "[{\"Id\":\"608004\",\"Count\":\"1\"}]" }, { "speciaPrice", "" }, { "speciaCause", "" } }));
            // With orderStr and giftDataJson empty and isOldGift true, the retry must take its
            // gifts from the saved order.
            var retried = TestEnv.Json(TestEnv.Post("/UDenwebCustomrOrderService.asmx/RetryPromotionOrderConfim", new Dictionary<string, string> {
                { "dbkey", TestEnv.DbName }, { "orderStr", "" }, { "giftDataJson", "" }, { "OrderId", orderId }, { "isApck", "false" }, { "isOldGift", "true" },
                { "specialPrice", "" }, { "specialCause", "" }, { "sysUserId", mid }, { "userType", "1" }, { "updateJsonData", "" } }));
            var lines = (JArray)Assert.Single((JArray)TestEnv.Json(TestEnv.Get("/UDenwebCustomrOrderService.asmx/GetOrderOneData?dbkey={0}&customerId={1}&orderId={2}", TestEnv.DbName, Buyer, orderId)))["ProductDetailList"];

            Assert.True((bool)added["Result"], (string)added["Message"]);
            Assert.Equal("保存成功", (string)retried["Message"]);
            // The gift line of 608004 with count 1 has to survive the retry.
            Assert.Contains(lines, l => (long)l["ProductId"] == 608004 && (bool)l["IsGift"] && (decimal)l["OrderCount"] == 1m);
        }
    }
}
