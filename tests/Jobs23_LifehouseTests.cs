/*
 * Tests the decoration service in Default.asmx: style and space lists, decorations with their
 * filters, and favourites. Life puts the manufacturer id in {0} as manufacturersId, and the
 * queries reuse {0} as quarazoDataId. The favourite-decoration test adds a favourite and then
 * cancels it, leaving the decoration as it found it. The product test adds two favourites and
 * keeps them, so its later runs meet existing records.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 23, whole-house decoration (Default.asmx, class WelleLixLifehouseWebService). Rows of their own:
    /// tests/data/BraveRelDemo/23_lifehouse.sql (styles, spaces, two decorations 简约客厅 and 北欧卧室, customer 装修客户);
    /// 23_lifehouse_favourites.sql (buyer 收藏客户 and the products 623101/623102 it sees).
    /// </summary>
    public class Jobs23_LifehouseTests
    {
        const string Customer = "c2300000-0000-0000-0000-000000000001";

        static string Life(string method, string query, params object[] args)
        {
            // Returns the raw text, so an unknown manufacturer's empty body can be asserted;
            // callers parse JSON themselves.
            return TestEnv.Get("/Default.asmx/" + method + "?manufacturersId={0}&" + query, new object[] { TestEnv.ManufacturerId }.Concat(args).ToArray());
        }

        static JArray Decorations(string styleId, string spaceId)
        {
            // Passing Customer makes FacoritesIdStr report that customer's favourite; blank style
            // and space ids apply no filter.
            return (JArray)TestEnv.Json(Life("GetLifeDecorateListCus", "quarazoDataId={0}&customerId={1}&styleId={2}&spaceId={3}&pageIndex=1&pageSize=10",
                Customer, styleId, spaceId));
        }

        [Fact]
        public void BuyerSeesStylesSpacesAndTheDecorationsNewestFirst()
        {
            var styles = (JArray)TestEnv.Json(Life("GetStyleList", "quarazoDataId={0}&isSupplier=false"));
            var spaces = (JArray)TestEnv.Json(Life("GetSpaceList", "quarazoDataId={0}&isSupplier=false"));
            var decorations = Decorations("", "");

            Assert.Equal(new[] { "北欧", "现代简约" }, styles.Select(s => (string)s["Name"]).ToArray());
            Assert.Equal(new[] { "客厅", "卧室" }, spaces.Select(s => (string)s["Name"]).ToArray());
            Assert.Equal(new[] { "简约客厅:现代简约:客厅", "北欧卧室:北欧:卧室" },
                decorations.Select(d => d["Title"] + ":" + d["StyleName"] + ":" + d["SpaceName"]).ToArray());
            // ShowQtyText comes back as the text "10".
            Assert.Equal("10", (string)decorations[0]["ShowQtyText"]);
        }

        [Fact]
        public void DecorationsAreFilteredByStyleAndSpace()
        {
            // Style 623002 is 北欧 and space 623001 is 客厅; combining 623001 with 623002 matches
            // nothing.
            Assert.Equal("北欧卧室", (string)Assert.Single(Decorations("623002", ""))["Title"]);
            Assert.Equal("简约客厅", (string)Assert.Single(Decorations("", "623001"))["Title"]);
            Assert.Empty(Decorations("623001", "623002"));
        }

        [Fact]
        public void FavouriteIsAddedOnceShownOnTheDecorationAndCancelledOnce()
        {
            var added = TestEnv.Json(Life("AddFacorites", "quarazoDataId={0}&customerId={1}&itemId={2}&type={3}", Customer, 623002, 1));
            // A repeated add creates nothing and returns the id of the existing favourite.
            var again = TestEnv.Json(Life("AddFacorites", "quarazoDataId={0}&customerId={1}&itemId={2}&type={3}", Customer, 623002, 1));
            string id = (string)added["ReturnObj"];
            var shown = Decorations("623002", "");
            // Cancels by the id that the add returned; the second cancel finds no record and
            // fails.
            var cancelled = TestEnv.Json(Life("CancelFacorites", "facId={1}", id));
            var cancelledAgain = TestEnv.Json(Life("CancelFacorites", "facId={1}", id));

            Assert.Equal("添加成功", (string)added["Message"]);
            Assert.Equal("已存在收藏记录", (string)again["Message"]);
            Assert.Equal(id, (string)again["ReturnObj"]);
            Assert.Equal(id, (string)shown[0]["FacoritesIdStr"]);
            Assert.Equal("操作成功", (string)cancelled["Message"]);
            Assert.False((bool)cancelledAgain["Result"]);
            Assert.Equal("没有收藏记录", (string)cancelledAgain["Message"]);
            // Once cancelled, the decoration shows FacoritesIdStr as "0".
            Assert.Equal("0", (string)Decorations("623002", "")[0]["FacoritesIdStr"]);
        }

        [Fact]
        public void FavouriteProductsAreListed()
        {
            // type 2 is a product (FacoritesType.Product; Default.asmx: 1装修案例，2商品), type 1 a decoration case.
            const string Buyer = "c2300000-0000-0000-0000-000000000011";
            // The add results are not checked, so reruns that meet the existing favourites still
            // reach the list.
            Life("AddFacorites", "quarazoDataId={0}&customerId={1}&itemId={2}&type={3}", Buyer, 623101, 2);
            Life("AddFacorites", "quarazoDataId={0}&customerId={1}&itemId={2}&type={3}", Buyer, 623102, 2);
            var list = (JArray)TestEnv.Json(Life("GetFacoritesProductList", "customerId={1}&pageIndex=1&pageSize=10", Buyer));

            // Sorting before comparison keeps the assertion independent of the list's order.
            Assert.Equal(new[] { "623101:收藏商品甲", "623102:收藏商品乙" }, list.Select(p => p["Id"] + ":" + p["Name"]).OrderBy(p => p).ToArray());
        }

        [Fact]
        public void UnknownManufacturerGetsNothing()
        {
            // An unknown manufacturer gets an empty body, possibly surrounded by whitespace,
            // instead of a JSON list.
            Assert.Equal("", TestEnv.Get("/Default.asmx/GetStyleList?manufacturersId={0}&quarazoDataId={0}&isSupplier=false", Guid.NewGuid()).Trim());
        }
    }
}
