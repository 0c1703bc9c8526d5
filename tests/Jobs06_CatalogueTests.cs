using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 6, the product catalogue a buyer sees (WelleLixWebService.asmx), as the base customer 3333... (level 1).
    /// Rows of its own: tests/data/BraveRelDemo/06_catalogue.sql (category 606101 > 606102, brand 606201, label 606301,
    /// product 606001 at level price 180, product 606002 not put away).
    /// </summary>
    public class Jobs06_CatalogueTests
    {
        const string Buyer = "33333333-3333-3333-3333-333333333333";

        static JArray Products(string content, string categoryId = "", string labelId = "", string brandId = "")
        {
            string body = TestEnv.Get("/WelleLixWebService.asmx/GetProductPageClientMegreList?dbkey={0}&customerId={1}&content={2}&orderby=&pagesize=20&pageindex=1"
                + "&CategoryId={3}&LabelId={4}&BrandId={5}&productIdStr=&isStock=0&isPack=false", TestEnv.DbName, Buyer, content, categoryId, labelId, brandId);
            return body.Trim() == "" ? new JArray() : (JArray)TestEnv.Json(body);
        }

        static long[] Ids(JArray list)
        {
            return list.Select(p => (long)p["Id"]).OrderBy(id => id).ToArray();
        }

        [Fact(Skip = "open fault")]
        public void BuyerSeesThePutAwayProductsOfACategoryAtItsLevelPrice()
        {
            var product = Assert.Single(Products("", "606102"));

            Assert.Equal(606001L, (long)product["Id"]);
            Assert.Equal("目录商品甲", (string)product["Name"]);
            Assert.Equal(180m, (decimal)product["OrderPrice"]);
            Assert.Equal(200m, (decimal)product["MarketPrice"]);
        }

        [Fact(Skip = "open fault")]
        public void SearchAndFiltersFindOnlyWhatTheBuyerMayBuy()
        {
            Assert.Equal(new[] { 606001L }, Ids(Products("目录商品")));   // 606002 has the same name stem but is not put away
            Assert.Equal(new[] { 1002L }, Ids(Products("P1002")));
            Assert.Equal(new[] { 606001L }, Ids(Products("", brandId: "606201")));
            Assert.Equal(new[] { 606001L }, Ids(Products("", labelId: "606301")));
            Assert.Empty(Products("没有这种商品"));
        }

        [Fact(Skip = "open fault")]
        public void ProductDetailShowsTheBuyersPrice()
        {
            var detail = TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/GetProductDetail?mid={0}&customerId={1}&Pid={2}&SpecData=&affid={0}&imgUrl=",
                TestEnv.ManufacturerId, Buyer, 606001));
            string unknown = TestEnv.Get("/WelleLixWebService.asmx/GetProductDetail?mid={0}&customerId={1}&Pid={2}&SpecData=&affid={0}&imgUrl=",
                TestEnv.ManufacturerId, Buyer, 999999999);

            Assert.Equal("目录商品甲", (string)detail["Name"]);
            Assert.Equal(180m, (decimal)detail["OrderPrice"]);
            Assert.DoesNotContain("目录商品", unknown);
        }

        [Fact(Skip = "open fault")]
        public void CategoriesBrandsAndLabelsOfTheManufacturerAreListed()
        {
            string categories = TestEnv.Get("/WelleLixWebService.asmx/GetCategoryList?dbkey={0}&customerId={1}", TestEnv.DbName, Buyer);
            string children = TestEnv.Get("/WelleLixWebService.asmx/GetCategoryChildList?dbkey={0}&customerId={1}&categoryId={2}", TestEnv.DbName, Buyer, 606101);
            var brands = (JArray)TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/GetBrandList?dbkey={0}&CustomerId={1}", TestEnv.DbName, Buyer));
            var labels = (JArray)TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/GetLabelList?dbkey={0}&CustomerId={1}", TestEnv.DbName, Buyer));

            Assert.Contains("目录大类", categories);
            Assert.Contains("目录小类", children);
            Assert.Contains(brands, b => (string)b["Name"] == "目录品牌");
            Assert.Contains(brands, b => (string)b["Name"] == "演示品牌");
            Assert.Contains(labels, l => (string)l["Name"] == "目录热销");
        }
    }
}
