/*
 * Checks the sharing endpoints against the seeded rows. Each test builds a query through Web,
 * parses the answer with TestEnv.Json where the body is JSON, and asserts on single fields.
 * AddShareRecord and the cart-share call take their ids under other parameter names, so they go
 * through TestEnv.Get directly.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 24, sharing and QR codes (WelleLixWebService.asmx). Rows of their own: tests/data/BraveRelDemo/24_sharing.sql
    /// (product QR code 624001 of product 1001 for dealer c2400000-...-0001, the dealer's share page background).
    /// </summary>
    public class Jobs24_SharingTests
    {
        /// <summary>
        /// The seeded dealer whose QR code and share background the first two tests expect; the
        /// list tests pass the manufacturer id as cid instead.
        /// </summary>
        const string Dealer = "c2400000-0000-0000-0000-000000000001";

        static string Web(string method, string query, params object[] args)
        {
            // The manufacturer id is put ahead of the test's own arguments, so a query's
            // placeholders start at {1} and {0} means the manufacturer again; for example
            // Web("GetProductQRInfo", "QRId={1}", 624001) requests mid=<manufacturer>&QRId=624001,
            // each value escaped by TestEnv.Get.
            return TestEnv.Get("/WelleLixWebService.asmx/" + method + "?mid={0}&" + query, new object[] { TestEnv.ManufacturerId }.Concat(args).ToArray());
        }

        [Fact]
        public void ScannedQrCodeNamesTheSharedProductAndTheShareIsRecorded()
        {
            var qr = TestEnv.Json(Web("GetProductQRInfo", "QRId={1}", 624001));
            // AddShareRecord names the database dbkey and the manufacturer manufacturersId, and it
            // answers plain text rather than JSON, so its body is compared after Trim.
            string record = TestEnv.Get("/WelleLixWebService.asmx/AddShareRecord?dbkey={0}&manufacturersId={1}&accountId={2}&productId={3}&itemId=0&source=1&salesType=0",
                TestEnv.DbName, TestEnv.ManufacturerId, "33333333-3333-3333-3333-333333333333", 1001);

            Assert.Equal(1001, (long)qr["ProductId"]);
            Assert.Equal(Dealer, (string)qr["AffiliationId"]);
            Assert.Equal("成功", record.Trim());
            // An id with no seeded QR code gives the JSON literal null rather than an object with
            // empty fields.
            Assert.Equal("null", Web("GetProductQRInfo", "QRId={1}", 624999).Trim());
        }

        [Fact]
        public void ShareSettingsGiveTheDealersOwnBackgroundOrNone()
        {
            var dealer = TestEnv.Json(Web("GetShareSettings", "cid={1}", Dealer));
            // A random, well-formed GUID has no background row, yet it still gets an object, only
            // with an empty image.
            var other = TestEnv.Json(Web("GetShareSettings", "cid={1}", Guid.NewGuid()));

            Assert.Equal("c2400000-0000-0000-0000-000000000011/share24.png", (string)dealer["shopShareBgImg"]);
            Assert.Equal("Content/images/shareshopimg.png", (string)dealer["shopShareDefaultBgImg"]);
            Assert.Equal("", (string)other["shopShareBgImg"]);
            // A cid that is not a GUID gives an empty body; TestEnv.Json would find no closing
            // brace, cut the body to nothing and fail to parse it, so the raw text is compared.
            Assert.Equal("", Web("GetShareSettings", "cid={1}", "x").Trim());
        }

        [Fact]
        public void CategoryShareListGivesTheManufacturersCategories()
        {
            // cid={0} reuses the mid value, so the manufacturer asks for its own list.
            var menus = TestEnv.Json(Web("GetCategoryShareList", "cid={0}"))["menus"];

            Assert.Contains(menus, m => (string)m["id"] == "101" && (string)m["name"] == "演示分类");
        }

        [Fact]
        public void BrandAndLabelShareListsGiveTheManufacturersBrandsAndLabels()
        {
            // The sharer (cid) is looked up as a customer; the manufacturer itself gets its own brands and labels.
            var brands = TestEnv.Json(Web("GetBrandShareList", "cid={0}"));
            var labels = TestEnv.Json(Web("GetLabelShareList", "cid={0}"));

            Assert.Contains(brands, b => (string)b["IdStr"] == "201" && (string)b["Name"] == "演示品牌");
            Assert.Contains(labels, l => (string)l["IdStr"] == "624001" && (string)l["Name"] == "分享标签");
        }

        [Fact]
        public void OpenedSharedCartGivesItsProductsAsASuccess()
        {
            // share record 624101 of 购物车客户一 (product 608003 x2), opened by 购物车客户二
            var cart = TestEnv.Json(TestEnv.Get("/UDenwebCustomrOrderService.asmx/GetShoppingCardShareProduct?mid={0}&affidataId={0}&customerId={1}&shareRecordId={2}",
                TestEnv.ManufacturerId, "b8000000-0000-0000-0000-000000000002", 624101));

            // The whole answer is passed as the message, so a false Result shows what the service
            // said.
            Assert.True((bool)cart["Result"], cart.ToString());
            // Assert.Single proves the cart holds one line and returns that line for the id check.
            Assert.Equal(608003L, (long)Assert.Single(cart["ReturnObj"])["ProductId"]);
        }
    }
}
