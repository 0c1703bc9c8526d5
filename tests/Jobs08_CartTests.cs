/*
 * Drives UDenwebCartService over HTTP. Insert adds a product for a customer, Cart reads the cart
 * lines as JSON, and Count reads the number of lines as plain text. The flow test first empties
 * its shopper's cart, then adds, merges, updates, deletes and clears lines, checking the count
 * along the way. The refusal test tries four disallowed adds and checks the refused customer's
 * cart stays empty. The match test adds two products in one call and reads each line's stored
 * count.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 8, the shopping cart (UDenwebCartService.asmx). Rows of its own: tests/data/BraveRelDemo/08_cart.sql
    /// (customers b8000000-...-0001/0002 at level 608; product 608001 not put away, 608002 not orderable at level 608,
    /// 608003 (market 100, level-608 price 80) and 608004 (market 50, level price 40) for the cart flow);
    /// 08_cart_match.sql (customer b8000000-...-0003, product 608101 with its matches 608102 and 608103).
    /// </summary>
    public class Jobs08_CartTests
    {
        const string Shopper = "b8000000-0000-0000-0000-000000000001";
        const string Refused = "b8000000-0000-0000-0000-000000000002";
        const string Matcher = "b8000000-0000-0000-0000-000000000003";
        const string Staff = "22222222-2222-2222-2222-222222222222";

        /// <summary>
        /// sysUserId falls back to customerId when none is given. The staff refusal passes a staff
        /// id with isSupplier true, and unitId is always left empty.
        /// </summary>
        static JToken Insert(string customerId, long pid, decimal count, string sysUserId = null, bool isSupplier = false)
        {
            return TestEnv.Json(TestEnv.Get("/UDenwebCartService.asmx/InsertCart?dbkey={0}&pid={1}&count={2}&customerid={3}&sysUserId={4}&unitId=&isSupplier={5}",
                TestEnv.DbName, pid, count, customerId, sysUserId ?? customerId, isSupplier));
        }

        static JArray Cart(string customerId)
        {
            // An empty body becomes an empty array instead of being parsed.
            string body = TestEnv.Get("/UDenwebCartService.asmx/GetCartHtmlList?dbkey={0}&customerId={1}&type=cart&selectJsonData=", TestEnv.DbName, customerId);
            return body.Trim() == "" ? new JArray() : (JArray)TestEnv.Json(body);
        }

        static int Count(string customerId)
        {
            // Counts cart lines, not units: 5 of 608003 and 1 of 608004 give 2.
            return int.Parse(TestEnv.Get("/UDenwebCartService.asmx/ReturnCartCount?mid={0}&customerid={1}", TestEnv.ManufacturerId, customerId).Trim());
        }

        [Fact]
        public void ProductsPutInTheCartAddUpAndCanBeChangedAndTakenOut()
        {
            // Clears lines left by an earlier run, since Cart and Count see every line of the
            // shopper.
            TestEnv.Get("/UDenwebCartService.asmx/DeleteWhere?dbkey={0}&customerId={1}", TestEnv.DbName, Shopper);

            Assert.True((bool)Insert(Shopper, 608003, 2)["Result"]);
            // The second add of the same product joins the first line: 2 + 3 = 5 on one line, as
            // asserted below.
            Assert.True((bool)Insert(Shopper, 608003, 3)["Result"]);
            Assert.True((bool)Insert(Shopper, 608004, 1)["Result"]);
            var cart = Cart(Shopper);
            var a = cart.Single(c => (long)c["ProductId"] == 608003);
            var b = cart.Single(c => (long)c["ProductId"] == 608004);
            Assert.Equal(2, cart.Count);
            Assert.Equal(5m, (decimal)a["Count"]);
            Assert.Equal(80m, (decimal)a["MarkPrice"]);   // the buyer's level price, not the market price 100
            Assert.Equal(40m, (decimal)b["MarkPrice"]);
            Assert.Equal(2, Count(Shopper));

            // The answer is a bool as text; ToLower accepts both "True" and "true".
            Assert.Equal("true", TestEnv.Get("/UDenwebCartService.asmx/Update?dbkey={0}&id={1}&count={2}&remark={3}", TestEnv.DbName, (long)a["Id"], 7, "多要点").Trim().ToLower());
            var item = TestEnv.Json(TestEnv.Get("/UDenwebCartService.asmx/GetCartItem?dbkey={0}&cartid={1}", TestEnv.DbName, (long)a["Id"]));
            Assert.Equal(7m, (decimal)item["Count"]);
            Assert.Equal("多要点", (string)item["Remark"]);

            Assert.Equal("true", TestEnv.Get("/UDenwebCartService.asmx/Delete?dbkey={0}&id={1}", TestEnv.DbName, (long)b["Id"]).Trim().ToLower());
            Assert.Equal(1, Count(Shopper));
            // DeleteWhere answers how many lines it removed; one line remains after the earlier
            // Delete, so the answer is "1".
            Assert.Equal("1", TestEnv.Get("/UDenwebCartService.asmx/DeleteWhere?dbkey={0}&customerId={1}", TestEnv.DbName, Shopper).Trim());
            Assert.Equal(0, Count(Shopper));
        }

        [Fact]
        public void MatchedProductsGoInTheCartAsUnitCountTimesConversion()
        {
            // 08_cart_match.sql: 608101 recommends 608102 in its own unit 件 and 608103 in 箱 of 6 件.
            var added = TestEnv.Json(TestEnv.Get("/UDenwebCartService.asmx/BatchAddCartMatch?manufacturersId={0}&customerId={1}&itemId={2}&proList={3}",
                TestEnv.ManufacturerId, Matcher, 608101, "[{\"ProductId\":608102,\"UnitId\":301,\"UnitCount\":3},{\"ProductId\":608103,\"UnitId\":608302,\"UnitCount\":2}]"));
            var cart = Cart(Matcher);
            // Finds each product's line in the cart, then reads that line's stored Count through
            // GetCartItem.
            decimal CountOf(long pid) => (decimal)TestEnv.Json(TestEnv.Get("/UDenwebCartService.asmx/GetCartItem?dbkey={0}&cartid={1}",
                TestEnv.DbName, (long)cart.Single(c => (long)c["ProductId"] == pid)["Id"]))["Count"];

            Assert.Equal("加入购物车成功", (string)added["Message"]);
            // UnitCount times conversion: 3 × 1 = 3 for 608102, and 2 × 6 = 12 for 608103.
            Assert.Equal(3m, CountOf(608102));
            Assert.Equal(12m, CountOf(608103));
        }

        [Fact]
        public void CartRefusesWhatTheBuyerMayNotOrder()
        {
            var offShelf = Insert(Refused, 608001, 1);
            var notOrderable = Insert(Refused, 608002, 1);
            // An id that matches no seeded customer.
            var unknownCustomer = Insert("b8000000-0000-0000-0000-0000000000ff", 608003, 1);
            // A staff id without powers, acting as supplier for the refused customer.
            var staffWithoutPower = Insert(Refused, 608003, 1, Staff, true);

            Assert.False((bool)offShelf["Result"]);
            Assert.Equal("商品已下架", (string)offShelf["Message"]);
            Assert.Equal("商品不允许购买", (string)notOrderable["Message"]);
            Assert.Equal("客户信息失效", (string)unknownCustomer["Message"]);
            Assert.Equal("没有该操作权限", (string)staffWithoutPower["Message"]);
            // None of the three tries for Refused may leave a line in its cart.
            Assert.Equal(0, Count(Refused));
        }
    }
}
