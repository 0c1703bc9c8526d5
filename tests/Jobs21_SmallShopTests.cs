/*
 * Tests the mini-program shop service: shop lists with their fallback, shop detail, the open-shop
 * check, a salesman's sorted customer list, and a shop account's visit list. Small returns the raw
 * response text so tests can assert empty bodies, and callers parse JSON themselves through
 * TestEnv.Json. ShopList fixes the parent manufacturer, zero coordinates and at most 50 shops. No
 * test changes rows.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 21, mini-program shops (UDenwebSmallService.asmx). Rows of their own: tests/data/BraveRelDemo/21_smallshop.sql
    /// (customer c2100000-...-0001 with two shops, 621001 小程序北店 and 621002 小程序南店); 21_smallshop_staff.sql (a salesman's customers).
    /// </summary>
    public class Jobs21_SmallShopTests
    {
        /// <summary>
        /// The seeded customer that owns both shops.
        /// </summary>
        const string ShopCustomer = "c2100000-0000-0000-0000-000000000001";
        const string StaffEnterprise = "c2100000-0000-0000-0000-000000000010";
        const string Salesman = "c2100000-0000-0000-0000-000000000020";

        static string Small(string method, string query, params object[] args)
        {
            // Unlike the other helpers, this adds no fixed parameters; each query carries its own
            // placeholders from {0}.
            return TestEnv.Get("/UDenwebSmallService.asmx/" + method + "?" + query, args);
        }

        static JArray ShopList(string manufacturersId)
        {
            // Longitude and latitude 0 with topShop 50 give the full list for the seeded rows.
            return (JArray)TestEnv.Json(Small("GetShopList", "parentManufacturesId={0}&manufacturersId={1}&longitude=0&latitude=0&topShop=50",
                TestEnv.ManufacturerId, manufacturersId));
        }

        [Fact]
        public void CustomersShopsAreListedAndOneShowsItsDetail()
        {
            var shops = ShopList(ShopCustomer);
            var shop = TestEnv.Json(Small("GetShopInfo", "parentManufacturesId={0}&manufacturersId={1}&shopId={2}",
                TestEnv.ManufacturerId, ShopCustomer, 621002));

            // The two shops come back in id order.
            Assert.Equal(new[] { "621001:小程序北店", "621002:小程序南店" }, shops.Select(s => s["ShopId"] + ":" + s["ShopName"]).ToArray());
            // Index 1 is 621002, which relies on the order just asserted.
            Assert.Equal("北京市南路二号", (string)shops[1]["Address"]);
            Assert.Equal("小程序南店", (string)shop["ShopName"]);
            Assert.Equal("南店的介绍", (string)shop["Description"]);
            Assert.Equal(ShopCustomer, (string)shop["CustomerId"]);
        }

        [Fact]
        public void CompanyWithoutShopsIsShownTheManufacturersShopsAndUnknownShopOrIdsGetNothing()
        {
            // A random company id with no shops falls back to the manufacturer's shops, which
            // include 621001.
            var fallback = ShopList(Guid.NewGuid().ToString());

            Assert.Contains(fallback, s => (string)s["ShopId"] == "621001");
            // The manufacturersId "undefined" yields an empty body rather than JSON; Trim lets
            // surrounding whitespace pass.
            Assert.Equal("", Small("GetShopList", "parentManufacturesId={0}&manufacturersId={1}&longitude=0&latitude=0&topShop=5",
                TestEnv.ManufacturerId, "undefined").Trim());
            // An unknown shop id yields an empty body too.
            Assert.Equal("", Small("GetShopInfo", "parentManufacturesId={0}&manufacturersId={1}&shopId={2}",
                TestEnv.ManufacturerId, ShopCustomer, 621999).Trim());
        }

        [Fact]
        public void OpeningAShopIsOfferedOnceAndRefusedForWrongParameters()
        {
            // Customer 33333333-... has no shop, so opening one is offered; ShopCustomer already
            // has one and is refused.
            var open = TestEnv.Json(Small("CheckWxSmallShopIsOpen", "mid={0}&customerId={1}", TestEnv.ManufacturerId, "33333333-3333-3333-3333-333333333333"));
            var again = TestEnv.Json(Small("CheckWxSmallShopIsOpen", "mid={0}&customerId={1}", TestEnv.ManufacturerId, ShopCustomer));
            // "x" is not a valid id and the mid is empty; both get the same parameter-error
            // message.
            var wrong = TestEnv.Json(Small("CheckWxSmallShopIsOpen", "mid={0}&customerId={1}", TestEnv.ManufacturerId, "x"));
            var empty = TestEnv.Json(Small("CheckWxSmallShopIsOpen", "mid={0}&customerId={1}", "", ShopCustomer));

            Assert.True((bool)open["Result"]);
            Assert.False((bool)again["Result"]);
            Assert.False((bool)wrong["Result"]);
            Assert.Equal("参数传递错误", (string)wrong["Message"]);
            Assert.Equal("参数传递错误", (string)empty["Message"]);
        }

        [Fact]
        public void SalesmansCustomersAreSortedByBindingVisitOrAmountWithTheirOrderAmounts()
        {
            // 21_smallshop_staff.sql: 甲/乙/丙 bound 01/02/03-01, last shop visit 06-03/06-01/06-02, orders taken 300/50/500.
            Func<int, string[]> list = field => ((JArray)TestEnv.Json(Small("GetStaffCustomerList", "mid={0}&cid={1}&staffId={2}&orderField={3}&orderType=1&pagesize=10&pageindex=1",
                TestEnv.ManufacturerId, StaffEnterprise, Salesman, field))).Select(c => c["CustomerName"] + ":" + (double)c["CustomerStaffOrderAmount"]).ToArray();

            // orderType 1 sorts ascending in all three cases: field 1 by binding (甲, 乙, 丙), field
            // 2 by last visit, earliest first (乙, 丙, 甲), field 3 by order amount (50, 300, 500).
            // The amount column is the same in each ordering.
            Assert.Equal(new[] { "员工客户甲:300", "员工客户乙:50", "员工客户丙:500" }, list(1));
            Assert.Equal(new[] { "员工客户乙:50", "员工客户丙:500", "员工客户甲:300" }, list(2));
            Assert.Equal(new[] { "员工客户乙:50", "员工客户甲:300", "员工客户丙:500" }, list(3));
        }

        [Fact]
        public void ShopAccountsHomeListStartsWithItsParentsShop()
        {
            // c2100000-...-0002 is the shop account (AccountType 6) of ...0001, whose shops are 621001 and 621002.
            var shops = (JArray)TestEnv.Json(Small("GetTwoShopVisitList", "mid={0}&affidataId={1}&customerId={2}&wxOpenId={3}&shopId=0&longitude=0&latitude=0",
                TestEnv.ManufacturerId, ShopCustomer, "c2100000-0000-0000-0000-000000000002", "wx-c21-home"));

            // NotEmpty is asserted first so that indexing [0] cannot throw.
            Assert.NotEmpty(shops);
            // The first entry belongs to the parent customer, not to the shop account that asked.
            Assert.Equal(ShopCustomer, (string)shops[0]["CustomerId"]);
            Assert.Equal("parentShop", (string)shops[0]["ShopFlag"]);
        }

        [Fact]
        public void CustomerWithAShopIsToldItsShopAccount()
        {
            // The shop account (AccountType 6) is outside the customer lists' default AccountType 0..3: it is looked up with the guest form.
            var again = TestEnv.Json(Small("CheckWxSmallShopIsOpen", "mid={0}&customerId={1}", TestEnv.ManufacturerId, ShopCustomer));

            // The refusal names the existing shop account; ReturnObj holds its Account.
            Assert.Equal("您已开通店铺，不可重复开通。", (string)again["Message"]);
            Assert.Equal("c21shop", (string)again["ReturnObj"]["Account"]);
        }
    }
}
