/*
 * Tests the delivery address calls of the order web service: listing with region names, saving a
 * new default, refusing unknown region names, choosing the default, deleting, and sending an order
 * to another address. Addresses and Defaults read a customer's live list back after each change.
 * Each changing test works on its own seed customer, so one test's changes don't show up in
 * another's list.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 14, delivery addresses (UDenwebCustomrOrderService.asmx). Rows of its own: tests/data/BraveRelDemo/14_address.sql
    /// (customer c1400000-...-0001 with addresses 714001 default, 714002, 714003 deleted and order 714000001 sent to 714001;
    /// customers -0002, -0003, -0004 each for one changing test).
    /// </summary>
    public class Jobs14_AddressTests
    {
        const string Service = "/UDenwebCustomrOrderService.asmx/";

        /// <summary>
        /// Appends the single digit n, so 2 gives c1400000-0000-0000-0000-000000000002; n must be 0
        /// to 9 to keep the id's length.
        /// </summary>
        static string Customer(int n) { return "c1400000-0000-0000-0000-00000000000" + n; }

        static JArray Addresses(int customer)
        {
            string body = TestEnv.Get(Service + "GetAddressList?dbkey={0}&customerId={1}", TestEnv.DbName, Customer(customer));
            // An empty body means no addresses and becomes an empty array instead of being parsed.
            return body.Trim().Length == 0 ? new JArray() : (JArray)TestEnv.Json(body);
        }

        static long[] Defaults(int customer)
        {
            // The tests expect exactly one id here for each customer.
            return Addresses(customer).Where(a => (bool)a["IsDefault"]).Select(a => (long)a["Id"]).ToArray();
        }

        [Fact]
        public void AddressListShowsTheLiveAddressesWithTheirRegionNames()
        {
            var list = Addresses(1);
            // Getaddress answers an array, and [0] is the one address asked for.
            var one = TestEnv.Json(TestEnv.Get(Service + "Getaddress?dbkey={0}&addssId={1}", TestEnv.DbName, 714002))[0];

            // Deleted address 714003 must be absent, leaving the two live ones in id order.
            Assert.Equal(new[] { 714001L, 714002L }, list.Select(a => (long)a["Id"]).ToArray());
            // Pca joins the province, city and district names.
            Assert.Equal("北京市北京市东城区", (string)list[0]["Pca"]);
            Assert.Equal(new[] { 714001L }, Defaults(1));
            Assert.Equal("吴仓库", (string)one["Consignee"]);
            Assert.Equal("北京市北京市西城区", (string)one["Pca"]);
        }

        [Fact]
        public void NewDefaultAddressTakesTheDefaultFromTheOldOne()
        {
            // Goodsaddress carries three region codes separated by spaces, and the district code
            // resolves to the AreaName checked below; the empty addressid makes a new row.
            var saved = TestEnv.Json(TestEnv.Get(Service + "SaveCustomeraddressNew?dbkey={0}&addressid=&cid={1}&cname={2}&telephone={3}&congisne={4}&Goodsaddress={5}&address={6}&isDefault=true",
                TestEnv.DbName, Customer(2), "新仓", "13900001412", "吴收货", "11 1101 110108", "北京市海淀区新仓路"));
            long id = (long)saved["ReturnObj"]["Id"];

            Assert.True((bool)saved["Result"]);
            Assert.Equal("海淀区", (string)saved["ReturnObj"]["AreaName"]);
            // A default list holding only the new id shows the old default lost its flag.
            Assert.Equal(new[] { id }, Defaults(2));
            Assert.Contains(Addresses(2), a => (long)a["Id"] == 714011); // the old default stays, no longer the default
        }

        [Fact]
        public void AddressGivenByRegionNamesMustNameKnownRegions()
        {
            // GoodsaddressName gives province, city and district names separated by commas; here
            // the province is unknown.
            var saved = TestEnv.Json(TestEnv.Get(Service + "SaveCustomeraddressInfo?dbkey={0}&addressid=&cid={1}&cname={2}&telephone={3}&congisne={4}&Goodsaddress=&address={5}&isDefault=false&GoodsaddressName={6}",
                TestEnv.DbName, Customer(2), "错址", "13900001413", "吴错址", "无此地", "火星省,北京市,东城区"));
            // Here the province is known but the city doesn't belong to it, so the city part is
            // refused.
            var city = TestEnv.Json(TestEnv.Get(Service + "SaveCustomeraddressInfo?dbkey={0}&addressid=&cid={1}&cname={2}&telephone={3}&congisne={4}&Goodsaddress=&address={5}&isDefault=false&GoodsaddressName={6}",
                TestEnv.DbName, Customer(2), "错址", "13900001413", "吴错址", "无此地", "北京市,上海市,东城区"));

            Assert.Equal("收货地址(省)不正确，请重新选择", (string)saved["Message"]);
            Assert.Equal("收货地址(市)不正确，请重新选择", (string)city["Message"]);
            // Neither refused address was stored.
            Assert.DoesNotContain(Addresses(2), a => (string)a["Name"] == "错址");
        }

        [Fact]
        public void ChosenAddressBecomesTheOnlyDefault()
        {
            // The service answers the bare text True or False.
            string answer = TestEnv.Get(Service + "UpdateAddressIsDefulat?dbkey={0}&addressId={1}", TestEnv.DbName, 714022).Trim();

            Assert.Equal("True", answer);
            // Only 714022 may be a default for customer 3 afterwards, so any former default lost
            // the flag.
            Assert.Equal(new[] { 714022L }, Defaults(3));
        }

        [Fact]
        public void DeletedAddressIsGoneFromTheList()
        {
            string answer = TestEnv.Get(Service + "DeleteReceAddress?dbkey={0}&addssId={1}", TestEnv.DbName, 714031).Trim();

            Assert.Equal("True", answer);
            // 714031 was this customer's only live address, so the list is empty, and Getaddress
            // for it then answers an empty body.
            Assert.Empty(Addresses(4));
            Assert.Equal("", TestEnv.Get(Service + "Getaddress?dbkey={0}&addssId={1}", TestEnv.DbName, 714031).Trim());
        }

        [Fact]
        public void OrderIsSentToAnotherAddress()
        {
            string answer = TestEnv.Get(Service + "UpdateOrderReceAddress?dbkey={0}&orderId={1}&addressId={2}", TestEnv.DbName, 714000001, 714002).Trim();
            var order = TestEnv.Json(TestEnv.Get(Service + "GetOrder?dbkey={0}&orderId={1}", TestEnv.DbName, 714000001));

            Assert.Equal("True", answer);
            // The order read back must point at the new address.
            Assert.Equal(714002L, (long)order["ReceiveAddressId"]);
        }
    }
}
