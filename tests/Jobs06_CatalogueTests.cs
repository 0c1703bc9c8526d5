using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 6, the product catalogue a buyer sees (WelleLixWebService.asmx), as its own buyer b6000000-...-0001 (level 1).
    /// Rows of its own: tests/data/BraveRelDemo/06_catalogue.sql (category 606101 > 606102, brand 606201, label 606301,
    /// product 606001 at level price 180, product 606002 not put away). Visibility isolation is on for the seed
    /// manufacturer: the buyer sees category 606101 (ProductVisible 606401) and not the base category 101.
    /// </summary>
    public class Jobs06_CatalogueTests
    {
        const string Buyer = "b6000000-0000-0000-0000-000000000001";

        static JArray Products(string content, string categoryId = "")
        {
            string body = TestEnv.Get("/WelleLixWebService.asmx/GetProductPageClientMegreList?dbkey={0}&customerId={1}&content={2}&orderby=&pagesize=20&pageindex=1"
                + "&CategoryId={3}&LabelId=&BrandId=&productIdStr=&isStock=0&isPack=false", TestEnv.DbName, Buyer, content, categoryId);
            return body.Trim() == "" ? new JArray() : (JArray)TestEnv.Json(body);
        }

        static long[] Ids(JArray list)
        {
            return list.Select(p => (long)p["Id"]).OrderBy(id => id).ToArray();
        }

        [Fact]
        public void BuyerSeesThePutAwayProductsOfACategoryAtItsLevelPrice()
        {
            var product = Assert.Single(Products("", "606102"));

            Assert.Equal(606001L, (long)product["Id"]);
            Assert.Equal("目录商品甲", (string)product["Name"]);
            Assert.Equal(180m, (decimal)product["OrderPrice"]);
            Assert.Equal(200m, (decimal)product["MarketPrice"]);
        }

        [Fact]
        public void ACategoryListMatchesWholeCategoryIds()
        {
            // 60610 has no products: 606102 holds its digits but is another category
            Assert.Empty(Products("", "60610,"));
            Assert.Equal(new[] { 606001L }, Ids(Products("", "606102,")));
        }

        [Fact]
        public void SearchFindsOnlyWhatTheBuyerMayBuy()
        {
            Assert.Equal(new[] { 606001L }, Ids(Products("目录商品")));   // 606002 has the same name stem but is not put away
            Assert.Equal(new[] { 606001L }, Ids(Products("P606")));      // by product code
            Assert.Empty(Products("P1002"));                              // put away, but not visible to this buyer
            Assert.Empty(Products("没有这种商品"));
        }

        [Fact]
        public void ProductDetailShowsTheBuyersPriceAndAProductNotPutAwayCannotBeOrdered()
        {
            Func<long, JToken> detail = id => TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/GetProductDetail?mid={0}&customerId={1}&Pid={2}&SpecData=&affid={0}&imgUrl=",
                TestEnv.ManufacturerId, Buyer, id))[0];
            var shown = detail(606001);
            var notPutAway = detail(606002);

            Assert.Equal("目录商品甲", (string)shown["Name"]);
            Assert.Equal(180m, (decimal)shown["OldOrderPrice"]);
            Assert.True((bool)shown["IsOrder"]);
            Assert.False((bool)notPutAway["IsOrder"]);
            Assert.False((bool)notPutAway["IsPutaway"]);
        }

        [Fact]
        public void CategoriesBrandsAndLabelsOfTheManufacturerAreListed()
        {
            string categories = TestEnv.Get("/WelleLixWebService.asmx/GetCategoryList?dbkey={0}&customerId={1}", TestEnv.DbName, Buyer);
            string children = TestEnv.Get("/WelleLixWebService.asmx/GetCategoryChildList?dbkey={0}&customerId={1}&categoryId={2}", TestEnv.DbName, Buyer, 606101);
            var brands = (JArray)TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/GetBrandList?dbkey={0}&CustomerId={1}", TestEnv.DbName, Buyer));
            var labels = (JArray)TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/GetLabelList?dbkey={0}&CustomerId={1}", TestEnv.DbName, Buyer));

            Assert.Contains("目录大类", categories);
            Assert.DoesNotContain("演示分类", categories);
            Assert.Contains("目录小类", children);
            Assert.Contains(brands, b => (string)b["Name"] == "目录品牌");
            Assert.Contains(brands, b => (string)b["Name"] == "演示品牌");
            Assert.Contains(labels, l => (string)l["Name"] == "目录热销");
        }

        [Fact]
        public void SceneMenuListsTheManufacturersScenesUnderTheirParent()
        {
            // the system-scene query (Scene.GetList(where, mid)) appends "1=1 order by OrderIndex" as it is, not in brackets
            var menus = (JArray)TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/GetSceneCategoryListNew?mid={0}&cid={1}", TestEnv.ManufacturerId, Buyer))["menus"];

            var root = Assert.Single(menus, m => (string)m["id"] == "c6000000-0000-0000-0000-0000000000a1");
            Assert.Equal("目录场景", (string)root["name"]);
            Assert.Equal("目录客厅", (string)Assert.Single((JArray)root["menus"])["name"]);
        }
    }
}
